// Replacement for the Bugly crash-report SDK's init component (Tencent Bugly Unity plugin), written
// from its one caller in src: GameMgr adds it with gameObject.AddComponent<BuglyInit>(). Crash
// reporting is a service outside this client, so the component does nothing. No BuglyAgent member
// is called from src.
using UnityEngine;

public class BuglyInit : MonoBehaviour { }
