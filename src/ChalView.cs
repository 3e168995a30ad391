/*
 * Moves a chip view in a straight line from startPosition to targetPosition, then plays a hide
 * animation and resets itself. Call initChalView before startChipCollectAnimation. It places the
 * view and works out the per-frame step that Update uses while isChipCollect is true. On arrival,
 * stopChipCollectAnimation raises "chipCollectFinish" and enables the Animator for the hide state.
 * chalViewHideAnimFinished then restores alpha, deactivates the object and returns it to
 * startPosition.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChalView : MonoBehaviour
{
    public Text textChalMode;
    public Text textChalAmount;
    public GameObject chalBottomPanel;
    public Image chalChipIconImage;
    public bool isDynamicPosition;
    public bool isChipCollect;
    public Vector3 startPosition;
    public Vector3 targetPosition;
    /// <summary>
    /// Step length per frame, set by initChalView. It stays zero until that method runs, and with a
    /// zero step MoveTowards never moves the view.
    /// </summary>
    private float distance_delta;

    // Start is called before the first frame update
    void Start()
    {
        // The Animator starts disabled so the hide state plays only once
        // startChalViewHideAnimation enables it.
        var animator = GetComponent<Animator>();
        animator.enabled = false;
    }

    public void initChalView()
    {
        this.transform.position = startPosition;
        distance_delta = Vector3.Distance(startPosition, targetPosition);
        // Dividing by frames per second is the same as multiplying by Time.deltaTime. A distance
        // of 10 at deltaTime 0.02 gives a step of 0.2, so about 50 frames, roughly one second at
        // that frame rate.
        distance_delta = distance_delta / (1.0f / Time.deltaTime);
    }
    // Update is called once per frame

    void Update()
    {
        if (isChipCollect)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, targetPosition, distance_delta);
            {
                if (Vector3.Distance(this.gameObject.transform.position, targetPosition) < 0.1f)
                {
                    // This is reached on every frame spent within 0.1 of the target, so the invoke
                    // can be queued more than once.
                    Invoke("stopChipCollectAnimation",0.1f);
                }
            }
            
        }
    }

    public void startChipCollectAnimation()
    {
        this.gameObject.SetActive(true);
        isChipCollect = true;
    }
    public void stopChipCollectAnimation()
    {
        // The flag check lets only the first queued invoke raise the event and start the hide
        // animation.
        if (isChipCollect)
        {
            isChipCollect = false;
            EventManager.TriggerEvent("chipCollectFinish");
            startChalViewHideAnimation();
        }
    }

    public void startChalViewHideAnimation()
    {
        var animator = GetComponent<Animator>();
        animator.enabled = true;
        animator.Play("ChalViewHide State");
    }

    public void chalViewHideAnimFinished()
    {
        Image panelImage = chalBottomPanel.GetComponent<Image>();
        var textColor = textChalMode.color;
        var amountColor = textChalAmount.color;
        var panelColor = panelImage.color;
        var imageColor = chalChipIconImage.color;

        // Each color keeps its RGB and only alpha is replaced, for the mode text, amount text,
        // panel and icon.
        textChalMode.color = new Color(textColor.r, textColor.g, textColor.b, 255);
        textChalAmount.color = new Color(amountColor.r, amountColor.g, amountColor.b, 255);
        panelImage.color = new Color(panelColor.r, panelColor.g, panelColor.b, 255);
        chalChipIconImage.color = new Color(imageColor.r, imageColor.g, imageColor.b, 255);

        this.gameObject.SetActive(false);
        isChipCollect = false;
        this.gameObject.transform.position = startPosition;
    }

}
