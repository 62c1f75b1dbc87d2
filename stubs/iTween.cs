// Replacement for the iTween plug-in, written from its one caller (LeftMove): MoveTo with
// "position", "time" and "oncomplete". The move is a script on the object that goes straight to the
// position over the time on the host's frames, then sends the oncomplete message to the object.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float time, elapsed;
    string oncomplete;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>A new MoveTo on the same object replaces the move still running.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween move = target.GetComponent<iTween>();
        if (move == null)
            move = target.AddComponent<iTween>();
        move.from = target.transform.position;
        move.to = (Vector3)args["position"];
        move.time = args.ContainsKey("time") ? (float)args["time"] : 1f;
        move.oncomplete = args["oncomplete"] as string;
        move.elapsed = 0;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float done = time > 0 ? Mathf.Min(1, elapsed / time) : 1;
        transform.position = from + (to - from) * done;
        if (done < 1)
            return;
        Destroy(this);
        if (oncomplete != null)
            gameObject.SendMessage(oncomplete);
    }
}
