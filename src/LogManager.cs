/*
 * Keeps a single LogManager alive across scene loads and forwards Unity errors and exceptions,
 * with their stack traces, to VLog.DroidLog.
 */
using UnityEngine;
using AssemblyCSharp;

public class LogManager : MonoBehaviour
{
    public static LogManager instance = null;
    public int a;

    // Use this for initialization
    void Awake()
    {
        if (instance == null) {
            instance = this;
        }
        else if (instance != this) {
            Destroy(gameObject);
        }

        //Sets this to not be destroyed when reloading scene
        DontDestroyOnLoad(gameObject);
        // HandleLog receives every log message, so the type check below does the filtering.
        Application.RegisterLogCallback(HandleLog);
    }

    void Start()
    {
        
    }

    public void HandleLog(string condition, string stackTrace, LogType type)
    {
        // Plain logs and warnings are dropped; only Error and Exception pass.
        if(type == LogType.Exception || type == LogType.Error)
        {
            // The array is ordered message first, stack trace second.
            VLog.DroidLog(new string[]{ condition, stackTrace});
        }
    }
}
