/*
 * A lazily created singleton that holds a Java object read from a static 'instance' field of a
 * Java class. It forwards a command key and a request string to one of five Java methods, which
 * return nothing, a bool, an int, a float or a string. The RequestCommand methods depend on Init
 * having found that object.
 */
using System;
using UnityEngine;

public class SOLVETRA_AndroidCall : IDisposable
{
    private static SOLVETRA_AndroidCall _instance;

    public static SOLVETRA_AndroidCall Instance
    {
        get
        {
            // Init runs only when the singleton is first built. A missing Java object is therefore
            // not looked up again unless UnInitialiaze clears the singleton first.
            if (_instance == null)
            {
                _instance = new SOLVETRA_AndroidCall();
                _instance.Init();
            }

            return _instance;
        }
    }

    private AndroidJavaObject obj_Activity;

    public void Init()
    {
        // The using block disposes of the class handle, while the fetched instance object is kept
        // until UnInitialiaze.
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.cyrotix.o2jamu.UnityRequestManager"))
        {
            // The null check means a second Init call keeps the existing object instead of
            // fetching it again.
            if (obj_Activity == null)
                obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("instance");

            if (obj_Activity != null)
            {
                Debug.Log("***** Android Native Module Init success! *****");
            }
            else
            {
                Debug.LogError("***** Android Native Module not found! *****");
            }
        }
    }

    public void UnInitialiaze()
    {
        // Clearing _instance makes the next Instance access build a new object and run Init on it.
        _instance = null;
        if (obj_Activity != null)
            obj_Activity.Dispose();
        obj_Activity = null;
    }

    public void Dispose()
    {
        UnInitialiaze();
    }

    public void RequestCommand(string cmd, string request)
    {
        // Call invokes the named Java method through JNI, passing the two strings as arguments.
        obj_Activity.Call("RequestCommand", cmd, request);
    }

    public bool RequestCommandBool(string cmd, string request)
    {
        return obj_Activity.Call<bool>("RequestCommandBool", cmd, request);
    }

    public int RequestCommandInt(string cmd, string request)
    {
        return obj_Activity.Call<int>("RequestCommandInt", cmd, request);
    }

    public float RequestCommandFloat(string cmd, string request)
    {
        return obj_Activity.Call<float>("RequestCommandFloat", cmd, request);
    }

    public string RequestCommandString(string cmd, string request)
    {
        return obj_Activity.Call<string>("RequestCommandString", cmd, request);
    }
}
