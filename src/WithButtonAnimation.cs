/*
 * Pulses the object's scale without end: after loadtime it halves x and y with iTween, then on
 * completion doubles them back and starts over. For a scale of 1 the cycle runs 1, 0.5, 1, with
 * the delay coming before each shrink.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WithButtonAnimation : MonoBehaviour
{
    [SerializeField] private float loadtime = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        Da();
    }
    private void Da()
    {
        StartCoroutine(BianDa());
    }
    private IEnumerator BianDa()
    {
        yield return new WaitForSeconds(loadtime);

        // oncomplete names the next method by string, so renaming Xiao or Da breaks the loop.
        iTween.ScaleBy(gameObject, iTween.Hash(
            "x", 0.5,
            "y", 0.5,
            "looptype", iTween.LoopType.none,
            "speed", 0.5f,
            "EaseType", "linear",
            "oncomplete", "Xiao",
            "onupdatetarget", gameObject  
            ));
    }
    private void Xiao()
    {
        StartCoroutine(BianXiao());
    }
    private IEnumerator BianXiao()
    {
        yield return null;
        iTween.ScaleBy(gameObject, iTween.Hash(
            "x", 2f,
            "y", 2f,
            "looptype", iTween.LoopType.none,
            "speed", 0.5f,
            "EaseType", "linear",
            "oncomplete", "Da",
            "onupdatetarget", gameObject
            ));
    }
}
