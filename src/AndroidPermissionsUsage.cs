/// <summary>
/// Requests Android external-storage write and read permissions through one lazily created shared
/// instance. InitiatePermissionsUsage checks the grant state and asks for both permissions only
/// when that check fails. The result callbacks only log the outcome. On any other platform the
/// check passes, so no request is made.
/// </summary>
public class AndroidPermissionsUsage {
    const string WRITE_STORAGE_PERMISSION = "android.permission.WRITE_EXTERNAL_STORAGE";
    const string READ_STORAGE_PERMISSION = "android.permission.READ_EXTERNAL_STORAGE";
    static AndroidPermissionsUsage _instance = null;
    string[] permissionNames = {WRITE_STORAGE_PERMISSION, READ_STORAGE_PERMISSION};

    AndroidPermissionsUsage() { }

    public static AndroidPermissionsUsage Instance {
        get {
            if (_instance == null) {
                _instance = new AndroidPermissionsUsage();
            }
            return _instance;
        }
    }

    public void InitiatePermissionsUsage() {        
        if (!CheckPermissions()) {
            AskForGrantPermissions();
        }
    }

    bool CheckPermissions() {
        if (UnityEngine.Application.platform != UnityEngine.RuntimePlatform.Android) return true;
        // Only the write permission is tested, even though both are requested.
        return AndroidPermissionsManager.IsPermissionGranted(WRITE_STORAGE_PERMISSION);
    }

    void AskForGrantPermissions() {
        // A denial changes nothing here, so a later InitiatePermissionsUsage call asks again.
        AndroidPermissionsManager.RequestPermission(permissionNames, new AndroidPermissionCallback(
            grantedPermission => {   
                UnityEngine.Debug.Log("permissions granted");
            },
            deniedPermission => {
                UnityEngine.Debug.Log("permissions denied");
            }));
    }
}
