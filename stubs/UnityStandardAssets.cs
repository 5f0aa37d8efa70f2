// Stand-in for Unity's Standard Assets: the third-person character and the dynamic shadow settings,
// with the members that the game's scripts call.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	public class ThirdPersonCharacter : MonoBehaviour
	{
		// Turns the character to face a non-zero move; its NavMeshAgent moves the body.
		public void Move(Vector3 move, bool crouch, bool jump)
		{
			if (move.magnitude > 0)
				transform.rotation = Quaternion.LookRotation(move);
		}
	}
}

namespace UnityStandardAssets.Utility
{
	public class DynamicShadowSettings : MonoBehaviour
	{
		public float minShadowDistance;
	}
}
