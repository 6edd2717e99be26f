// Stand-in of the iTween tween library, written from its one caller (WithButtonAnimation): Hash, ScaleBy and LoopType.
// ScaleBy scales linearly at the given speed; the other keys are taken and left unused.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }

    Vector3 from, to;
    float duration, elapsed;
    string oncomplete;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>Multiplies the target's localScale by x, y and z over |change| / speed seconds, then sends oncomplete to the target.</summary>
    public static void ScaleBy(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        Vector3 s = target.transform.localScale;
        tween.from = s;
        tween.to = new Vector3(s.x * Get(args, "x"), s.y * Get(args, "y"), s.z * Get(args, "z"));
        float dx = tween.to.x - s.x, dy = tween.to.y - s.y, dz = tween.to.z - s.z;
        tween.duration = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz) / Get(args, "speed");
        tween.oncomplete = args["oncomplete"] as string;
    }

    static float Get(Hashtable args, string key)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 1f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float k = duration > 0 ? Math.Min(1f, elapsed / duration) : 1f;
        transform.localScale = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
        if (k >= 1f)
        {
            Destroy(this);
            if (oncomplete != null) gameObject.SendMessage(oncomplete);
        }
    }
}
