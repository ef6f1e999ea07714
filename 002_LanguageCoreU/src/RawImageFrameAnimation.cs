/*
 * Plays a list of textures as a frame animation on the RawImage of the same GameObject, advancing
 * one frame each time accumulated time exceeds 1/FPS. Play and PlayReverse set the direction and
 * an optional callback, and the callback runs whenever either end is passed. The animation wraps
 * when Loop is set; otherwise it stops with index 0, and a non-looping callback is cleared after
 * its single call. Stop and Rewind show frame 0 immediately, while Pause and Resume only toggle
 * the playing flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

/// <summary>
/// 动画类
/// </summary>
public class RawImageFrameAnimation : MonoBehaviour {
    private RawImage rawImage;
    public int index_Image = 0;  //于哪张图片开始播放
    private float mDelta;       //时间积累 
    public float FPS = 5f;      //帧率
    public List<Texture> ImageArr;  //所有序列帧取出放在这里面
    public bool Foward =true; //是否向前
    public bool IsPlaying = false;  // 是否正在播放标识
    public bool AutoPlay = false;   // 是否自动播放
    public bool Loop = false;
    Action animAction;

    void Awake() {
        rawImage = GetComponent<RawImage>();
    }

    public int FrameCount {
        get {
            return ImageArr.Count;
        }
    }

    // Use this for initialization
    void Start() {
        // animAction is still null at Start, so autoplay runs without a callback.
        if (AutoPlay) {
            Play(animAction);
        }
        else {
            IsPlaying = false;
        }
    }

    // Update is called once per frame
    void Update() {
        if (!IsPlaying || FrameCount == 0) {
            return;
        }
        mDelta += Time.deltaTime;    //逐帧动画，这里比较简单
        // mDelta is reset to zero rather than reduced, so leftover time is dropped; at FPS 5 a
        // frame changes after just over 0.2 s. An FPS of zero makes 1 / FPS infinite, so the frame
        // never advances.
        if (mDelta > 1 / FPS) {
            mDelta = 0;
            if (Foward) {
                index_Image++;
            } else {
                index_Image--;
            }
            // Forward past the last frame: loops to 0, or resets to 0 and stops. In the stopping
            // case the return skips setImage, so the last frame stays on screen this step.
            if (index_Image >= FrameCount) {
                if (Loop) {
                    index_Image = 0;
                    if (animAction != null) {
                        animAction();
                    }
                }
                else {
                    index_Image = 0;
                    IsPlaying = false;
                    if (animAction != null) {
                        animAction();
                        animAction = null;
                    }
                    return;
                }
            }
            else if(index_Image <0)
            {
                // Backward past frame 0: loops to the last frame, or stops at 0 as in the forward
                // case.
                if (Loop) {
                    index_Image = FrameCount - 1;
                    if (animAction != null) {
                        animAction();
                    }
                } else {
                    index_Image = 0;
                    IsPlaying = false;
                    if (animAction != null) {
                        animAction();
                        animAction = null;
                    }
                    return;
                }
            }
            //赋值图片
            setImage(index_Image);
        }
    }

    private void setImage(int id) {
        // SetNativeSize resizes the RawImage to each texture's own size.
        rawImage.texture = ImageArr[id];
        rawImage.SetNativeSize();
    }

    public void Play(Action action = null) {
        animAction = action;
        IsPlaying = true;
        Foward = true;
    }

    public void PlayReverse(Action action = null) {
        // From index 0 the index moves to FrameCount, so the first Update step decrements to the
        // last frame.
        if (index_Image == 0) {
            index_Image = FrameCount;
        }
        animAction = action;
        IsPlaying = true;
        Foward = false;
    }

    public void Pause() {
        IsPlaying = false;
    }

    public void Resume() {
        if (!IsPlaying) {
            IsPlaying = true;
        }
    }

    public void Stop() {
        index_Image = 0;
        setImage(index_Image);
        animAction = null;
        IsPlaying = false;
    }

    public void Rewind() {
        index_Image = 0;
        setImage(index_Image);
        // Rewind keeps the current callback and always restarts forward, because Play sets Foward.
        Play(animAction);
    }
}
