/*
 * Runs the seat and table animations as coroutines: a spinning wheel, a draining progress ring, a
 * swinging profile background, a jiggling name plate, flying border clones, cards dealt from
 * CardSource into fifteen slots, and staggered growth of the winner letters. The time-limited
 * loops share one pattern: timer clears a ValueWrapper<bool> after whole seconds, and the loop
 * polls it through the implicit conversion to bool. WheelAnim and ScaleRotate never end on their
 * own and stay running until stopped or until the object is disabled. Start runs the chip sheet
 * for ten seconds and the winner text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class NewPlayerController : MonoBehaviour
{
    public GameObject ParentCanvas;
    public GameObject Wheel;
    public GameObject NamePlate;
    public GameObject preFabs;
    public Image imgUIParent;
    public Image ProgressTimer;
    public GameObject StartSource;
    public GameObject EndTarget;
    public GameObject ChipAnimation1;

    public Image CardSource;
    public Image Card11;
    public Image Card12;
    public Image Card13;
    public Image Card21;
    public Image Card22;
    public Image Card23;
    public Image Card31;
    public Image Card32;
    public Image Card33;
    public Image Card41;
    public Image Card42;
    public Image Card43;
    public Image Card51;
    public Image Card52;
    public Image Card53;
    /// <summary>
    /// ScaleWinner stops growing a letter once its y scale reaches this value.
    /// </summary>
    public float MaxSize;
    /// <summary>
    /// Growth rate in scale units per second used by ScaleWinner.
    /// </summary>
    public float GrowEffect;

    public GameObject TextW;
    public GameObject TextI;
    public GameObject TextN1;
    public GameObject TextN2;
    public GameObject TextE;
    public GameObject TextR;

    public GameObject ProgressImage;
    public GameObject ProfileBackground;



    public void HideWheel()
    {
        Wheel.SetActive(false);
    }

    public void ShowWheel()
    {
        Wheel.SetActive(true);
    }

    /// <summary>
    /// Turns the wheel 6 degrees clockwise every 0.1 s, about 60 degrees per second, without end.
    /// </summary>
    public IEnumerator WheelAnim()
    {
        Vector3 RotateVector = new Vector3(0, 0, -6);
        while (true)
        {
            Wheel.transform.Rotate(RotateVector);
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void HideProgressImage()
    {
        ProgressImage.SetActive(false);
    }
     public void ShowProgressImage()
    {
        ProgressImage.SetActive(true);
    }

    /// <summary>
    /// Drains the fill from 1 toward 0 over ten seconds. At ProgressTime 2.5 the fill is 1 - 2.5 *
    /// 0.1 = 0.75.
    /// </summary>
    public IEnumerator ProgressAnim()
    {
        Image ProgressImageCmp=ProgressImage.GetComponent<Image>();
        float ProgressTime=0;
        float Rate = 0.1f;
        while (ProgressTime <10)
        {
            // The loop exits before writing a value for the frame that passes 10, so the last fill
            // comes from the frame before and ends just above zero.
            ProgressImageCmp.fillAmount = 1-ProgressTime * Rate;
            yield return null;
            ProgressTime += Time.deltaTime;
        }
    }


    /// <summary>
    /// Swings the background in 15-degree steps, one step per frame. The first step goes to 15, so
    /// there is no pause at the start.
    /// </summary>
    public IEnumerator ScaleRotate()
    {

        bool Clockwise = true;
        int ProgressAngle = 0;
        while (true)
        {
            if (Clockwise)
            {
                ProfileBackground.transform.Rotate(new Vector3(0, 0, 15));
                ProgressAngle += 15;
            }
            else
            {
                ProfileBackground.transform.Rotate(new Vector3(0, 0, -15));
                ProgressAngle -= 15;
            }
            // Tracing the angle: 15, 30, 45, 60, then 75 turns it back, and the descent 60 … 0,
            // -15 turns it forward again. The range is therefore -15 to 75 degrees.
            if (ProgressAngle > 60 && Clockwise)
            {
                Clockwise = false;
            }
            else if (ProgressAngle < 0 && !Clockwise)
            {
                Clockwise = true;
            }

            // Zero is reached twice per cycle, once going back and once coming forward, so the
            // swing pauses a second at each.
            if (ProgressAngle == 0)
            {
                yield return new WaitForSeconds(1.0f);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Moves the plate one unit per short wait in local space. incCount tracks the net offset,
    /// which swings between -8 and 9 until the timer ends.
    /// </summary>
    IEnumerator NamePlateMove(GameObject imgNamePlate,int seconds)
    {
        float xChangeValues=1f ;
        int transPixel = 8;
        float incCount = 0;
        bool right = true;
        // The flag is boxed so the timer coroutine can clear it for this loop, because a plain
        // bool passed to a coroutine would be a separate copy.
        ValueWrapper<Boolean> wrappedBool = new ValueWrapper<bool>(true);
        StartCoroutine(timer(seconds, wrappedBool));
        while (wrappedBool)
        {
            if (right)
            {
                imgNamePlate.transform.Translate(xChangeValues, 0, 0);
                incCount += xChangeValues;
                if (incCount > transPixel)
                {
                    right = false;
                }
            }
            else
            {
                imgNamePlate.transform.Translate(-xChangeValues, 0, 0);
                incCount -= xChangeValues;
                if (incCount <= -transPixel)
                {
                    right = true;
                }
            }
            yield return new WaitForSeconds(0.01f);
        }
        // Undoing the net offset returns the plate to where it started, as long as its rotation
        // did not change meanwhile.
        imgNamePlate.transform.Translate(-incCount, 0, 0);

    }

    /// <summary>
    /// Waits the given number of whole seconds, then clears the shared flag. StartCoroutine runs up
    /// to the first yield at once, so with seconds of 0 or less the flag is already false when
    /// StartCoroutine returns, and the polling loops never enter their bodies.
    /// </summary>
    IEnumerator timer(int seconds, ValueWrapper<Boolean> enable)
    {
        for (int i = 0; i < seconds; i++)
        {
            yield return new WaitForSeconds(1f);
        }
        enable.Value=false;
    }


    /// <summary>
    /// Each cycle launches three clones 0.0531 s apart with alpha 1, 0.9 and 0.5 and a spin of 0,
    /// 10 and 20 degrees per frame, then rests 0.4 s, about 0.51 s per cycle.
    /// </summary>
    IEnumerator DiagonalYelloTranslate(GameObject prefab,GameObject source,GameObject target, int seconds)
    {
        ValueWrapper<Boolean> wrappedBool = new ValueWrapper<bool>(true);
        StartCoroutine(timer(seconds, wrappedBool));
        // The flag is checked only between whole cycles, so the last cycle, and any clones still
        // in flight, may run past the timer.
        while (wrappedBool)
        {
            StartCoroutine(moveBorderDiagonal(prefab,source, target, 1f, 0));
            yield return new WaitForSeconds(0.0531f);
            StartCoroutine(moveBorderDiagonal(prefab,source, target, 0.9f, 10));
            yield return new WaitForSeconds(0.0531f);
            StartCoroutine(moveBorderDiagonal(prefab,source, target, 0.5f, 20));
            yield return new WaitForSeconds(0.4f);
        }
    }
    /// <summary>
    /// Flies one clone from source to target in 0.4 s, spinning it by angle degrees each frame, and
    /// then destroys it.
    /// </summary>
    IEnumerator moveBorderDiagonal(GameObject prefab,GameObject source, GameObject target,float alpha,float angle)
    {
        var clone = Instantiate(prefab, source.transform.position, source.transform.rotation);
        // SetParent keeps the world position by default, so the clone starts exactly on source.
        clone.transform.SetParent(ParentCanvas.transform);
        var color = clone.GetComponent<Image>().color;
        color.a = alpha;
        clone.GetComponent<Image>().color = color;

        var time = 0.4f;
        var i = 0.0f;
        // rate is 2.5 per second, so i reaches 1 after 0.4 s of accumulated deltaTime.
        var rate = 1.0f / time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            // Source and target are read every frame, so the clone follows them if they move. Lerp
            // clamps i above 1, so the last frame lands exactly on target.
            clone.transform.position = Vector3.Lerp(source.transform.position, target.transform.position, i);
            clone.transform.Rotate(0, 0, -angle);
            yield return null;
        }
        // Only the unspun clone lingers 0.1131 s at the target before being destroyed.
        if (angle == 0)
        {
            yield return new WaitForSeconds(0.1131f);
        }
        Destroy(clone);
    }

    /// <summary>
    /// Rocks the image in 15-degree steps. It turns clockwise until incCount reaches 90, which
    /// takes six steps because 90 is the first multiple of 15 not below 80. It then turns back
    /// until incCount reaches -60.
    /// </summary>
    IEnumerator DaigonalRotateAnimation(GameObject imgDiagonal,int seconds)
    {
        int angle = 15;
        float incCount = 0;
        int rotateAngle = 80;
        bool right = true;
        ValueWrapper<Boolean> wrappedBool = new ValueWrapper<bool>(true);
        StartCoroutine(timer(seconds, wrappedBool));
        // The flag is polled only once per step, and the current angle is not undone when it ends.
        while (wrappedBool)
        {
            if (right)
            {
                imgDiagonal.transform.Rotate(0, 0, -angle);
                incCount += angle;
                // incCount counts clockwise degrees, so 90 means the image is 90 degrees clockwise
                // of where it started.
                if (incCount >= rotateAngle)
                {
                    right = false;
                }
                // A 0.0001 s wait resumes on a later frame, so each step costs about one frame.
                yield return new WaitForSeconds(0.0001f);
            }
            else
            {
                imgDiagonal.transform.Rotate(0, 0, angle);
                incCount-=angle;
                // At -60 the image sits 60 degrees counterclockwise. The four clockwise steps
                // below return it to the start orientation, which matches resetting incCount to
                // zero.
                if (incCount <= -angle * 4)
                {
                    yield return new WaitForSeconds(0.01f);
                    imgDiagonal.transform.Rotate(0, 0, -angle);
                    yield return new WaitForSeconds(0.05f);
                    imgDiagonal.transform.Rotate(0, 0, -angle);
                    yield return new WaitForSeconds(0.05f);
                    imgDiagonal.transform.Rotate(0, 0, -angle);
                    yield return new WaitForSeconds(0.05f);
                    imgDiagonal.transform.Rotate(0, 0, -angle);
                    incCount = 0;
                    right = true;
                    yield return new WaitForSeconds(0.3f);
                }
                else
                {
                    yield return new WaitForSeconds(0.0001f);
                }
            }
            imgDiagonal.transform.Rotate(0, 0, 0);
        }
    }


    /// <summary>
    /// Lowers the fill by 1/seconds once per second; with 10 seconds the fill drops 0.1 each
    /// second. It starts colorChange over the same duration.
    /// </summary>
    IEnumerator DiagonalImageFill(Image ProgressTimer,int seconds)
    {
        ValueWrapper<Boolean> wrappedBool = new ValueWrapper<bool>(true);
        StartCoroutine(timer(seconds, wrappedBool));
        StartCoroutine(colorChange(ProgressTimer, seconds));
        while (wrappedBool)
        {
            yield return new WaitForSeconds(1f);
            // Division by zero cannot occur here, because with seconds 0 the timer has already
            // cleared the flag and the loop never runs.
            ProgressTimer.fillAmount -= (1f / seconds);
        }

    }

    /// <summary>
    /// Blends the timer color from the first Color32 to the second over the given seconds. With 0
    /// seconds the loop does not run and the color is left unchanged.
    /// </summary>
    IEnumerator colorChange(Image ProgressTimer,int seconds)
    {
        float ElapsedTime = 0;
        float TotalTime = seconds;
        while (ElapsedTime < TotalTime)
        {
            ElapsedTime += Time.deltaTime;
            // On the last frame the ratio can exceed 1. Color.Lerp clamps it, so the color ends
            // exactly at the second value.
            ProgressTimer.color = Color.Lerp(new Color32(26, 210, 66, 190), new Color32(151, 129, 14, 190), ElapsedTime / TotalTime);
            yield return null;
        }
        
    }
    /// <summary>
    /// Shows the object for roughly the given seconds, checking the flag once per second, then
    /// hides it.
    /// </summary>
    IEnumerator sheetAnimation(GameObject sheetAnimation,int seconds)
    {
        sheetAnimation.SetActive(true);
        ValueWrapper<Boolean> wrappedBool = new ValueWrapper<bool>(true);
        StartCoroutine(timer(seconds, wrappedBool));
        while (wrappedBool)
        {
            yield return new WaitForSeconds(1f);
        }
        sheetAnimation.SetActive(false);
    }

    /// <summary>
    /// Deals all fifteen cards one at a time from CardSource to their layout positions, each
    /// flipping from 180 degrees to upright.
    /// </summary>
    public IEnumerator Move()
    {
        Vector3 Source = CardSource.transform.position;
        List<Image> Cards = new List<Image>();
        // Cards are added column by column (11, 21, …, 51, then 12, …), which sets the dealing
        // order.
        Cards.Add(Card11);
        Cards.Add(Card21);
        Cards.Add(Card31);
        Cards.Add(Card41);
        Cards.Add(Card51);
        Cards.Add(Card12);
        Cards.Add(Card22);
        Cards.Add(Card32);
        Cards.Add(Card42);
        Cards.Add(Card52);
        Cards.Add(Card13);
        Cards.Add(Card23);
        Cards.Add(Card33);
        Cards.Add(Card43);
        Cards.Add(Card53);
        // Destinations are the positions the cards hold when Move starts, so starting it while a
        // deal is in progress captures mid-flight positions.
        List<Vector3> Dest = new List<Vector3>();
        foreach (var Card in Cards)
        {
            Dest.Add(Card.transform.position);
        }
        // All cards are stacked face down on the source before any of them moves.
        foreach (var diplayCard in Cards)
        {
            diplayCard.transform.position = Source;
            diplayCard.transform.eulerAngles = new Vector3(0, 0, 180);
        }
        for (int i = 0; i < Cards.Count; i++)
        {
            var StartTime = Time.time;
            while (true)
            {
                // t is measured from this card's own start, so each card takes its full flight
                // time.
                var t = Time.time - StartTime;

                var TimeValue = Math.Round(t, 1);

                // With t * 2, Lerp reaches and clamps at the destination when t = 0.5, so each
                // card flies about half a second.
                Cards[i].transform.position = Vector3.Lerp(Source, Dest[i], t * 2);

                var newRotation = Quaternion.AngleAxis(0, Vector3.forward);
                // The allowed turn grows with t on every frame, so the flip speeds up during the
                // flight.
                Cards[i].transform.rotation = Quaternion.RotateTowards(Cards[i].transform.rotation, newRotation, t * 200);


                // Vector3 equality is approximate, so the clamped Lerp ends the flight at about
                // 0.5 s. Once t rounds to 1.0, the second test forces the end anyway.
                if (Cards[i].transform.position == Dest[i] || TimeValue == 1)
                {
                    Cards[i].transform.position = Dest[i];
                    Cards[i].transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                }
                yield return null;
            }
            // The extra yield adds one frame between cards.
            yield return null;
        }

    }
    /// <summary>
    /// Deals only the first three cards, using the same steps as Move.
    /// </summary>
    public IEnumerator MoveCard()
    {
        Vector3 Source = CardSource.transform.position;
        List<Image> Cards = new List<Image>();

        Cards.Add(Card11);
        Cards.Add(Card12);
        Cards.Add(Card13);

        List<Vector3> Dest = new List<Vector3>();
        foreach (var Card in Cards)
        {
            Dest.Add(Card.transform.position);

        }
        foreach (var diplayCard in Cards)
        {
            diplayCard.transform.position = Source;
            diplayCard.transform.eulerAngles = new Vector3(0, 0, 180);
        }
        for (int i = 0; i < Cards.Count; i++)
        {
            var StartTime = Time.time;
            while (true)
            {
                var t = Time.time - StartTime;

                var TimeValue = Math.Round(t, 1);

                // t * 5 reaches the destination at t = 0.2, so each of these cards flies about 0.2
                // s.
                Cards[i].transform.position = Vector3.Lerp(Source, Dest[i], t * 5);

                var newRotation = Quaternion.AngleAxis(0, Vector3.forward);
                Cards[i].transform.rotation = Quaternion.RotateTowards(Cards[i].transform.rotation, newRotation, t * 200);


                if (Cards[i].transform.position == Dest[i] || TimeValue == 1)
                {
                    Cards[i].transform.position = Dest[i];
                    Cards[i].transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                }
                yield return null;
            }
            yield return null;

        }
    }

    
    /// <summary>
    /// Waits WTime, then grows the object uniformly each frame until its y scale reaches MaxSize.
    /// The last frame can overshoot by one frame's growth, and with GrowEffect of zero or less the
    /// loop never ends.
    /// </summary>
    IEnumerator ScaleWinner(float WTime, GameObject gobj)
    {
        yield return new WaitForSeconds(WTime);

        while (MaxSize > gobj.transform.localScale.y)
        {
            gobj.SetActive(true);
            gobj.transform.localScale += new Vector3(1, 1, 1) * Time.deltaTime * GrowEffect;
            yield return null;
        }
    }


    /// <summary>
    /// Activates all six letters at once and only staggers their growth, 0.2 s apart, in the order
    /// R, I, N1, E, N2, W.
    /// </summary>
    public void ShowWinnerTexztAnimation()
    {
        TextR.SetActive(true);
        TextI.SetActive(true);
         TextN1.SetActive(true);
         TextE.SetActive(true);
         TextN2.SetActive(true);
        TextW.SetActive(true);

        StartCoroutine(ScaleWinner(0.2f, TextR));
        StartCoroutine(ScaleWinner(0.4f, TextI));
        StartCoroutine(ScaleWinner(0.6f, TextN1));
        StartCoroutine(ScaleWinner(0.8f, TextE));
        StartCoroutine(ScaleWinner(1f, TextN2));
        StartCoroutine(ScaleWinner(1.2f, TextW));
    }

    /// <summary>
    /// After a one-second delay, flies a clone of the card back from source to each non-null
    /// destination in turn. Clones that arrive stay at their destination, and the prefab object
    /// itself is deactivated at the end.
    /// </summary>
    IEnumerator cardDistributeAnimation(GameObject preFabsCardBack,Image source,List<Image> destinations, float seconds)
    {
        yield return new WaitForSeconds(1f);
        // Each flight lasts 2 * seconds / (3 * count). For seconds 6 and five destinations,
        // deltaSecond is 0.4, rate is 1.25 and each flight takes 0.8 s, 4 s in all. An empty list
        // makes this division infinite, but then no flight runs.
        float deltaSecond = seconds /( destinations.Count*3);
        float time = 0.5f;
        float i = 0f;
        float rate = time / deltaSecond;
        for(int k=0; k<1; k++)
        {
            for (int j = 0; j < destinations.Count; j++)
            {
                // Null slots are skipped without spending any time.
                if(destinations[j]==null)
                {
                    continue;
                }

                i = 0f;
                var clone = Instantiate(preFabsCardBack, source.transform.position, source.transform.rotation);
                clone.transform.SetParent(ParentCanvas.transform);
                 var imgDestination = destinations[j];
                var vecSorce = source.transform.position;

                while ( i < 1.0f)
                {
                    i += Time.deltaTime * rate;
                    // The destination is read every frame, so the clone follows a slot that moves
                    // during the flight.
                    clone.transform.position = Vector3.Lerp(vecSorce, imgDestination.transform.position, i);
                    yield return null;
                }
               // If the list entry was replaced during the flight, the clone is destroyed instead
               // of being left on the old slot.
               if(destinations[j]!= imgDestination)
                {
                    Destroy(clone);
                    continue;
                }
           } 
        }
        preFabsCardBack.SetActive(false);
    }

    public void Show()
    {
    }

    public void Hide()
    {
    }



    /// <summary>
    /// Plays the chip sheet animation for ten seconds alongside the winner text.
    /// </summary>
    private void Start()
    {
        StartCoroutine(sheetAnimation(ChipAnimation1, 10));
        ShowWinnerTexztAnimation();
    }

    /// <summary>
    /// Mutable reference box that lets one coroutine change a value another coroutine is polling.
    /// </summary>
    public class ValueWrapper<T>
    {
        public ValueWrapper() { }

        public ValueWrapper(T value)
        {
            Value = value;
        }

        public T Value { get; set; }

        /// <summary>
        /// A null wrapper reads as default(T), so a null flag reads as false.
        /// </summary>
        public static implicit operator T(ValueWrapper<T> wrapper)
        {
            if (wrapper == null)
            {
                return default(T);
            }
            else
            {
                return wrapper.Value;
            }
        }


    }
}
