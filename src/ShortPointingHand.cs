using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Points an animated hand at a target control. Setup runs once per target, on the first Update or
/// Awake where TargetRectTransform is set, and is redone only when ShowHand finds the hand image
/// inactive or sliding out.
/// </summary>
public class ShortPointingHand : MonoBehaviour
{
	public bool FlipX = false;                       //  IN Will the pointing hand point from the right side? default false.
	public float Rotate = 0.0f;                      //  IN Rotation of pointing hand, degrees.
	public RectTransform TargetRectTransform;       //  Rect trasform of  element to point to
	public Image MyHandImage;                       //  image of hand itself


    public float BounceInterval = 1.0f;             //  Animation of hand pointing to rextf, sec   

   
    private int LeanTweenID = -1;
    private int HideTweenID = -1;

    public bool DoDestroy = false;
    public bool DoShow = false;
    public bool DoHide = false;


    private void Awake()
    {
        MyHandImage.gameObject.SetActive(false);
        Ini();
    }

    private bool WasIni = false;
    private void Ini()
    {
        if (!WasIni && TargetRectTransform)
        {

            // This is always true here because the outer check requires !WasIni, so the layout
            // rebuild branch never runs.
            if (!WasIni)
            {
                Canvas.ForceUpdateCanvases();
            }
            else
            {
                LayoutRebuilder.ForceRebuildLayoutImmediate(TargetRectTransform);
            }


            // The hand is turned on only once a target exists. Awake hides it so nothing shows
            // before that.
            MyHandImage.gameObject.SetActive(true);


            //reperent
            transform.SetParent(TargetRectTransform);
            // After reparenting, the scale is reset so the hand keeps its size under a scaled
            // target.
            transform.localScale = Vector3.one;


            //set anchor
            float rot = Rotate % 360f;//thats amount of pointing hand rotation in degrees

            //set pivot for flipcheck
            if (FlipX)// if it is flipped, we need to set pivot on other side
            {
                (transform as RectTransform).anchorMin = (transform as RectTransform).anchorMax = new Vector2(0.0f, 0.5f);
            }
            else
            {
                (transform as RectTransform).anchorMin = (transform as RectTransform).anchorMax = new Vector2(1.0f, 0.5f);
            }
            (transform as RectTransform).anchoredPosition = new Vector2(0.0f, 0.0f); //USE anchoredPosition!! wtF, rly?

            // The slide-in starts only on a fresh setup. Its id, and once it completes that of the
            // endless ping-pong tween it starts, is kept so hide and destroy can cancel them.
            if (!WasIni)
            {
                //pointing hand image moves on the rect trf
                MyHandImage.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(Screen.width, (MyHandImage.transform as RectTransform).anchoredPosition.y);

                // The hand slides in from Screen.width to 0, then bounces between 0 and this
                // object's width, each leg taking BounceInterval seconds.
                LeanTweenID = LeanTween.moveX(MyHandImage.transform as RectTransform, 0.0f, BounceInterval
            ).setEase(LeanTweenType.easeInOutSine).setOnComplete(() =>
            {
                LeanTweenID = LeanTween.moveX(MyHandImage.transform as RectTransform, (transform as RectTransform).sizeDelta.x, BounceInterval
            ).setEase(LeanTweenType.easeInOutSine).setLoopPingPong().id;
            }).id;

            }


            //not to overcomplicate, lets do it fliping here, childe of reported
            if (FlipX)
            {
                // Flipping is done through negative X scale after the scale reset above, so it
                // never flips twice in one setup.
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);

            }
            // EulerAngles takes radians, hence the conversion. For example, Rotate 450 gives rot
            // 90, which becomes about 1.571 radians.
            transform.rotation = Quaternion.EulerAngles(0.0f, 0.0f, rot * Mathf.Deg2Rad);//rotation FINAL



            WasIni = true;
        }
    }

    /// <summary>
    /// Hides nothing. It re-runs setup only if the hand image is inactive or sliding out. Under
    /// digital navigation it also selects the target, as a CloudButton when a SceneController
    /// exists, otherwise as a plain Selectable.
    /// </summary>
    public void ShowHand(RectTransform target, bool flipX)
    {
        TargetRectTransform = target;
        FlipX = flipX;

        // A slide-out still running is cancelled so its end cannot hide the hand again.
        if (HideTweenID >= 0)
        {
            LeanTween.cancel(HideTweenID);
            HideTweenID = -1;
            MyHandImage.gameObject.SetActive(false);
        }

        // Any running bounce is cancelled before re-setup, so two loops never drive the image at
        // once.
        if(!MyHandImage.gameObject.GetActive())
        {
            if (LeanTweenID >= 0)
            {
                LeanTween.cancel(LeanTweenID);
                LeanTweenID = -1;
            }

            WasIni = false;

            Ini();
        }

        if (TargetRectTransform && OSInputController.Instance.IsDigitalNavigationActive)
        {
            if (SceneController.Instance)
            {
                CloudButton cButton = TargetRectTransform.GetComponent<CloudButton>();
                if (cButton)
                {
                    cButton.Select();

                }
            }
            else
            {
                UnityEngine.UI.Selectable selectable = TargetRectTransform.GetComponent<UnityEngine.UI.Selectable>();
                if (selectable)
                {
                    selectable.Select();
                }
            }
        }
    }

    /// <summary>
    /// With a slide-in or bounce running, the hand slides out to Screen.width and is disabled when
    /// that ends. Otherwise it is disabled at once.
    /// </summary>
    public void HideHand()
    {
        if (LeanTweenID >= 0)
        {
            LeanTween.cancel(LeanTweenID);
            LeanTweenID = -1;

            HideTweenID = LeanTween.moveX(MyHandImage.transform as RectTransform, Screen.width, BounceInterval
        ).setEase(LeanTweenType.easeInOutSine).setOnComplete(() =>
        {
            HideTweenID = -1;
            MyHandImage.gameObject.SetActive(false);
        }).id;
        }
        else
        {
            MyHandImage.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// The hand slides out in half the bounce interval before the object is destroyed.
    /// </summary>
    public void DestroyHand()
    {
        if (LeanTweenID >= 0)
        {
            LeanTween.cancel(LeanTweenID);
            LeanTween.moveX(MyHandImage.transform as RectTransform, Screen.width, BounceInterval * 0.5f
        ).setEase(LeanTweenType.easeInOutSine).setOnComplete(() =>
        {
            Destroy(this.gameObject);
        });
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// The Do flags let the inspector trigger destroy, show or hide. Each flag is cleared after one
    /// use.
    /// </summary>
    private void Update()
    {
        

        Ini();

        if(DoDestroy)
        {
            DestroyHand();
            DoDestroy = false;
        }
        if (DoShow)
        {
            ShowHand(TargetRectTransform, FlipX);
            DoShow = false;
        }
        if (DoHide)
        {
            HideHand();
            DoHide = false;
        }
    }

}
