using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public class SetShadow : MonoBehaviour
{
    Slider s;
    public DynamicShadowSettings Dss;
    public Text tx;
    // Start is called before the first frame update
    void Start()
    {
        s = GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update()
    {
        // Copied every frame, so the slider alone drives the shadow distance.
        Dss.minShadowDistance = s.value;
        tx.text = "Shadow value: " + s.value;
    }
}
