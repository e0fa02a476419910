// Stand-in for iTween: a tween component on its target. ScaleTo sets the target's scale once
// "time" seconds of game clock have passed, then sends the "oncomplete" message to the target.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Vector3 _Scale;
    private float _Time;
    private float _Elapsed;
    private string _OnComplete;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (var i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>A new tween on a target replaces the one it has, as iTween's conflict check does.</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween._Scale = (Vector3)args["scale"];
        tween._Time = System.Convert.ToSingle(args["time"]);
        tween._Elapsed = 0;
        tween._OnComplete = args["oncomplete"] as string;
    }

    private void Update()
    {
        _Elapsed += Engine.DeltaTime;
        if (_Elapsed + 1e-4 < _Time) return;
        transform.localScale = _Scale;
        Destroy(this);
        if (_OnComplete != null) gameObject.SendMessage(_OnComplete);
    }
}
