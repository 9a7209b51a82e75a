/*
 * Lets touch drive the model held in GameCollion.gc.nowModel. One finger dragging rotates it. A
 * tap that starts and ends on a collider tagged "Model" plays animation clips, and two fingers
 * pinch to scale it. State carried between frames is the last drag position, the last pinch
 * positions, whether the touch began on a model, and the anim toggle that picks the next clip.
 */
using UnityEngine;

public class TouchScript : MonoBehaviour {

    //旋转速度
    public float rotSpeed;

    //位置保存
    private Vector2 oldPosition;
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;

    //物体位置定义
    private Transform target;

    //摄像机角度
    public Transform ARCamera;

    //检查当前点击是不是有模型
    private bool beginTagIsModel = false;

    /// <summary>
    /// Alternates between "ST" and "ST1" so that successive taps play different clips, each
    /// followed by "DE".
    /// </summary>
    private string anim = "ST";

    private Transform cameraTransform;


	// Use this for initialization
	void Start () {
        ARCamera = GameObject.Find("ARCamera").transform;
	}

    // Update is called once per frame
	void Update () {
        // With no current model nothing is read from input, and target is refreshed from the model
        // every frame.
        if (GameCollion.gc.nowModel != null)
        {
            target = GameCollion.gc.nowModel.transform;

            if (Input.touchCount == 1)
            {
                Touch touch = Input.GetTouch(0);
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // This records whether the touch began on a "Model" collider; a release plays
                    // an animation only if it did.
                    beginTagIsModel = false;
                    RaycastHit hit0;

                    if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit0, 20000.0f))
                    {
                        if (hit0.collider.tag == "Model")
                        {
                            beginTagIsModel = true;
                        }
                    }
                }

                //旋转
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    Vector2 deltaPos = touch.deltaPosition;
                    Vector2 nowPos = Input.GetTouch(0).position;

                    if (target.parent.name == "ARCamera")
                    {
                        // The ratio of horizontal to vertical movement since the last drag frame
                        // picks the axis. For example, a move from (100,100) to (130,110) gives
                        // |30/10| = 3, which is over 1, so the model spins about its up axis;
                        // otherwise it tilts about the camera's right axis.
                        if (Mathf.Abs((nowPos.x - oldPosition.x) / (nowPos.y - oldPosition.y)) > 1)
                        {
                            target.Rotate(-target.up * deltaPos.x * 2, Space.World);
                        }
                        else
                        {
                            target.Rotate(ARCamera.right * deltaPos.y * 1.5f, Space.World);
                        }
                    }
                    else
                    {
                        // Models not parented to ARCamera only spin about their own up axis.
                        target.Rotate(-target.up * deltaPos.x * 2, Space.World);
                    }

                    // Saved only on drag frames, so the next ratio compares against the previous
                    // drag position.
                    oldPosition = nowPos;
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Ended && beginTagIsModel)
                {
                    RaycastHit hit0;

                    if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit0, 20000.0f))
                    {
                        if (hit0.collider.tag == "Model")
                        {
                            //动画判断，由于有些物品没有动画，所以采用动画计数
                            if (target.gameObject.GetComponent<Animation>() != null)
                            {
                                // The first tap plays ST now and queues DE after it, then flips
                                // anim so the next tap takes a different branch.
                                if (anim == "ST")
                                {
                                    target.gameObject.GetComponent<Animation>().CrossFadeQueued("ST", 0, QueueMode.PlayNow);
                                    target.gameObject.GetComponent<Animation>().CrossFadeQueued("DE", 0, QueueMode.CompleteOthers);

                                    beginTagIsModel = false;
                                    anim = "ST1";
                                }
                                else if (target.gameObject.GetComponent<Animation>().GetClipCount() != 2)
                                {
                                    // A model whose Animation reports a clip count other than 2
                                    // alternates to ST1. With exactly 2 clips, the last branch
                                    // plays DE directly and resets anim to "ST".
                                    target.gameObject.GetComponent<Animation>().CrossFadeQueued("ST1", 0, QueueMode.PlayNow);
                                    target.gameObject.GetComponent<Animation>().CrossFadeQueued("DE", 0, QueueMode.CompleteOthers);

                                    beginTagIsModel = false;
                                    anim = "ST";
                                }
                                else
                                {
                                    //只有两个动画的模型没有第二个动画，直接播放DE
                                    target.gameObject.GetComponent<Animation>().CrossFadeQueued("DE", 0, QueueMode.PlayNow);
                                    anim = "ST";
                                }
                            }
                        }
                    }
                }
            }

            //有两个手指时进行手势识别
            if (Input.touchCount > 1)
            {
                // A pinch counts when either finger moves. Comparing the finger gap with the
                // previous pinch frame decides whether to grow or shrink.
                if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                {
                    Vector2 newPosition1 = Input.GetTouch(0).position;
                    Vector2 newPosition2 = Input.GetTouch(1).position;
                    // Growth happens in steps of 0.05 while scale x is below 5, so 4.98 becomes
                    // 5.03 and then stops. Shrinking happens only while x is above 2, so 2.03
                    // becomes 1.98 and then stops.
                    if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2))
                    {
                        //放大  
                        if (target.localScale.x < 5)
                        {
                            target.transform.localScale = target.localScale + new Vector3(0.05f, 0.05f, 0.05f);
                        }
                    }
                    else if(target.localScale.x>2)
                    {
                        //缩小
                        target.transform.localScale = target.localScale - new Vector3(0.05f, 0.05f, 0.05f);
                    }
                    // The starting values are both zero vectors, so the first pinch move measures
                    // against a gap of 0 and counts as enlarging.
                    oldPosition1 = newPosition1;
                    oldPosition2 = newPosition2;
                }
            }
        }
    }

    /// <summary>
    /// Compares the distance between the two fingers before and after. For example, old points
    /// (0,0) and (3,4) give 5, and new points (0,0) and (6,8) give 10, so the result is true. Equal
    /// distances return false.
    /// </summary>
    private bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if (leng1 < leng2)
        {
            //放大手势  
            return true;
        }
        else
        {
            //缩小手势  
            return false;
        }
    }



}
