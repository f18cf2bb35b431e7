/*
 * Bends the world by moving the x part of the "_QOffset" vector on every listed material back and
 * forth between a bend and straight. Awake picks a starting bend of plus or minus 30 and starts
 * OffsetMove. Every 5 seconds, OffsetMove ramps a straight offset to plus or minus 40 or a bent
 * one back to 0. Check stops the loop and quickly straightens; StartOffset restarts the loop. All
 * ramps share the Offset field.
 */
using System.Collections;  
  using UnityEngine;
  
  public class CurvedShaderScript : MonoBehaviour  
  {
    /// <summary>
    /// Set by each Awake, so with two instances it refers to whichever woke last.
    /// </summary>
    public static CurvedShaderScript instance;
    public Material[] Mats;
    public GameObject boat;

    public bool onceCheck;

    private Vector2 Offset = Vector2.zero;

    public void Awake()
    {
        instance = this;
        int rand = Random.Range(0, 2);
        if (rand == 0)
        {
            Offset.x = 30;
        }
        else if (rand == 1)
        {
            Offset.x = -30;
        }
            Offset.y = 0;
        foreach (Material Mat in Mats)
        {
            Mat.SetVector("_QOffset", Offset);
        }
        StartCoroutine("OffsetMove");
    }
    public void StartOffset()
    {
        StartCoroutine("OffsetMove");
    }

    IEnumerator OffsetMove()
    {
        while (true)
        {
            yield return new WaitForSeconds(5);
            // Awaited, so the next 5 seconds start only once the ramp has finished.
            yield return StartCoroutine(BendOrStraighten());
        }
    }
     IEnumerator BendOrStraighten()
     {
        // Yielding a plain value waits one frame before the offset is read.
        yield return 0.1f;
         // Both random branches bend from 0 to plus or minus 40; a non-zero offset, such as the
         // starting 30, is ramped to 0 instead.
         if (Offset.x == 0)
         {
             int Rand = Random.Range(0, 2);
             if (Rand == 0)
             {
                  yield return StartCoroutine(ChangeAgain(Offset.x));
             }
             else if (Rand == 1)
             {
                    yield return StartCoroutine(ChangeAgain(Offset.x));
             }
         }
         else { yield return StartCoroutine(ChangeOffset(Offset.x)); }
     }
          IEnumerator ChangeOffset(float target)
          {
            bool posOrNeg = false;

            if(Offset.x > 0) posOrNeg = true;
            if(Offset.x < 0) posOrNeg = false;

            while (true)
            {
                yield return new WaitForSeconds(Time.fixedDeltaTime);
            if (posOrNeg)
            {
                Offset.x -= 0.1f;
                // The clamp absorbs float drift from repeated 0.1 steps and lands on exactly 0;
                // from 30 this takes about 300 waits of one fixed timestep.
                if (Offset.x <= 0)
                {
                    Offset.x = 0;
                    break;
                }
            }
            else if (!posOrNeg)
            {
                Offset.x += 0.1f;
                if (Offset.x >= 0)
                {
                    Offset.x = 0;
                    break;
                }
            }
                foreach (Material M in Mats)
                {
                    M.SetVector("_QOffset", Offset);
                }
            }
            // The break skips the write inside the loop, so the clamped final value reaches the
            // materials here.
            foreach (Material M in Mats)
            {
                M.SetVector("_QOffset", Offset);
            }
            yield return new WaitForSeconds(2);
    }
    IEnumerator ChangeAgain(float target)
    {
        int ran;
        // The direction does not depend on the current offset; since this runs only from 0,
        // reaching 40 takes 400 steps of 0.1.
        if (Random.Range(0, 2)==1) ran = 40;
            else ran = -40;

        bool posOrNeg = false;

        if(ran == 40) posOrNeg = true;
        if(ran == -40) posOrNeg = false;
        while (true)
        {
            yield return new WaitForSeconds(Time.fixedDeltaTime);
            if (posOrNeg)
            {
                Offset.x += 0.1f;
                if (Offset.x >=40)
                {
                    Offset.x = 40;
                    break;
                }
            }
            else if (!posOrNeg)
            {
                Offset.x -= 0.1f;
                if (Offset.x <= -40)
                {
                    Offset.x = -40;
                    break;
                }
            }
            foreach (Material M in Mats)
            {
                M.SetVector("_QOffset", Offset);
            }
        }
        foreach (Material M in Mats)
        {
            M.SetVector("_QOffset", Offset);
        }
    }

    internal void Check()
    {
        // This also stops OffsetMove, so bending stays off until StartOffset is called.
        StopAllCoroutines();
        StartCoroutine("Straighten");
    }

    IEnumerator Straighten()
    {
        bool posOrNeg = false;

        // An offset already at 0 takes the else branch, becomes 1, and is clamped back to 0 after
        // one wait.
        if (Offset.x > 0) posOrNeg = true;
        if (Offset.x < 0) posOrNeg = false;

        while (true)
        {
            yield return new WaitForSeconds(Time.fixedDeltaTime);
            if (posOrNeg)
            {
                // Steps of 1 make this ten times faster than ChangeOffset: 30 reaches 0 in 30
                // waits.
                Offset.x -= 1f;
                if (Offset.x <= 0)
                {
                    Offset.x = 0;
                    break;
                }
            }
            else if (!posOrNeg)
            {
                Offset.x += 1f;
                if (Offset.x >= 0)
                {
                    Offset.x = 0;
                    break;
                }
            }
            foreach (Material M in Mats)
            {
                M.SetVector("_QOffset", Offset);
            }
        }
        foreach (Material M in Mats)
        {
            M.SetVector("_QOffset", Offset);
        }
    }

    private void OnDrawGizmos()
    {
        if (onceCheck)
        {
            onceCheck = false;
            int i = 0;
            // Setting onceCheck in the inspector removes null slots from Mats once by counting
            // first and then copying, so [A, null, B] becomes [A, B].
            for (int n = 0; n < Mats.Length; n++)
            {
                if (Mats[n] != null) i++;
            }
            Material[] tempMaterials = new Material[i];
            i = 0;
            for (int n = 0; n < Mats.Length; n++)
            {
                if (Mats[n] != null)
                    tempMaterials[i++] = Mats[n];
            }
            Mats = tempMaterials;
        }
    }
}
