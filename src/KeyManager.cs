/*
 * Turns two pairs of key names into two smoothed axis values between -1 and 1. The setters must
 * run before Vertical or Horizontal, because Input.GetKey is passed the stored names. Each axis
 * keeps its value between calls and ramps toward the held direction.
 */
using UnityEngine;

public class KeyManager : MonoBehaviour {

       // -- -- -- -- -- VARIABLES -- -- -- -- -- \\
       string up;
       string down;
       string left;
       string right;

       /// <summary>
       /// These values persist between calls, so calling an axis method more than once per frame
       /// adds deltaTime each time and ramps faster.
       /// </summary>
       float Haxis;
       float Vaxis;


       // -- -- -- -- -- SETTERS -- -- -- -- -- \\
       public void SetHorizontalAxisKeys(string positive,string negative)
       {
              right = positive;
              left = negative;
       }

       public void SetVerticalAxisKeys(string positive,string negative)
       {
              up = positive;
              down = negative;
       }



	// -- -- -- -- -- ACCIONS -- -- -- -- -- - \\
       public float Vertical()
       {
              if(Input.GetKey(up))
              {
                     // Ramps at 3 units per second, so full strength takes about a third of a
                     // second; the last step stops at 1.
                     if(Vaxis < 1)
                            Vaxis = Mathf.Min(Vaxis + Time.deltaTime*3, 1);
                     else
                            Vaxis = 1;
              }
              else if(Input.GetKey (down))
              {
                     // Reversing from up at 1 passes gradually through 0. At 60 fps each step is
                     // 0.05, so reaching -1 takes about 40 frames.
                     if(Vaxis > -1)
                            Vaxis = Mathf.Max(Vaxis - Time.deltaTime*3, -1);
                     else
                            Vaxis = -1;
              }
              else
              {
                     // Releasing both keys drops the axis straight to 0 with no ramp down.
                     Vaxis = 0;
              }

              return Vaxis;

       }

       public float Horizontal()
       {
              // Right is checked first, so it wins when both keys are held.
              if(Input.GetKey (right))
              {
                     if(Haxis < 1)
                            Haxis = Mathf.Min(Haxis + Time.deltaTime*3, 1);
                     else
                            Haxis = 1;
              }
              else if(Input.GetKey (left))
              {
                     if (Haxis > -1)
                            Haxis = Mathf.Max(Haxis - Time.deltaTime*3, -1);
                     else
                            Haxis = -1;
              }
              else
              {
                     Haxis = 0;
              }

              return Haxis;
       }
}
