/*
 * Holds the object's local x position fixed. Three frames after Start it records the current local
 * x. From then on, after every physics step, it writes that x back while keeping the current y and
 * z.
 */
using System.Collections;
using UnityEngine;

public class FixClipPanel : MonoBehaviour
{
    public float x;

    public FixClipPanel()
    {
    }

    private IEnumerator checkX()
    {
        yield return null;
        yield return null;
        yield return null;
        this.x = base.transform.localPosition.x;
        base.StartCoroutine(this.UpdateX());
    }

    private IEnumerator UpdateX()
    {
        while (true)
        {
            yield return new WaitForFixedUpdate();
            base.transform.localPosition = new Vector3(this.x, base.transform.localPosition.y, base.transform.localPosition.z);
        }
    }

    private void LateUpdate()
    {
    }

    private void Start()
    {
        base.StartCoroutine(this.checkX());
    }
}
