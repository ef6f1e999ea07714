/*
 * Moves the RawImage of the same GameObject vertically by MoveRate local units each time
 * accumulated time exceeds 1/FPS, staying within MoveDistance of the y it had at Awake. Forward
 * lowers y and reverse raises it. Play and PlayReverse always restart from that start position.
 * Crossing the range either wraps just beyond the opposite end when Loop is set, or returns to the
 * start and stops; the optional callback runs either way and is cleared after a non-looping run.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RawImageLandAnimation : MonoBehaviour {
    private RawImage rawImage;
    public float FPS = 5f;      //帧率
    public float MoveDistance = 100;
    public float MoveRate = 5;
    private float _start_position = 0;
    private float _index_position = 0;
    private float mDelta;       //时间积累 
    public bool Foward = true; //是否向前
    public bool IsPlaying = false;  // 是否正在播放标识
    public bool AutoPlay = false;   // 是否自动播放
    public bool Loop = false;
    Action animAction;

    void Awake() {
        rawImage = GetComponent<RawImage>();
        // The start y is captured once, here in Awake; later moves of the transform by other code
        // do not change this reference.
        _start_position = rawImage.transform.localPosition.y;
        _index_position = _start_position;
    }

    // Use this for initialization
    void Start() {
        if (AutoPlay) {
            Play(animAction);
        }
        else {
            IsPlaying = false;
        }
    }

    // Update is called once per frame
    void Update() {
        if (!IsPlaying ) {
            return;
        }
        mDelta += Time.deltaTime;    //逐帧动画，这里比较简单
        if (mDelta > 1 / FPS) {
            mDelta = 0;
            if (Foward) {
                // With start 0, MoveDistance 100 and MoveRate 5, forward reaches y = -100 after 20
                // steps. The 21st step gives -105, which crosses the lower bound.
                _index_position = _index_position - MoveRate;
            } else {
                _index_position = _index_position + MoveRate;
            }
            if (_index_position > (_start_position+MoveDistance)) {
                if (Loop) {
                    // Moving up past the top jumps to one step below the bottom. With the numbers
                    // above, 105 becomes -105, and the next upward step lands on -100 inside the
                    // range.
                    _index_position = (_start_position - MoveDistance)-MoveRate;
                    if (animAction != null) {
                        animAction();
                    }
                }
                else {
                    // Without Loop the stored position returns to start, but the return skips
                    // setImage. The transform keeps the last drawn y until Play, Stop or Rewind
                    // sets it.
                    _index_position = _start_position;
                    IsPlaying = false;
                    if (animAction != null) {
                        animAction();
                        animAction = null;
                    }
                    return;
                }
            }
            else if (_index_position < (_start_position - MoveDistance)) {
                if (Loop) {
                    // Moving down past the bottom jumps to one step above the top, e.g. -105
                    // becomes 105, and the next downward step lands on 100.
                    _index_position = (_start_position+MoveDistance)+MoveRate;
                    if (animAction != null) {
                        animAction();
                    }
                } else {
                    _index_position = _start_position;
                    IsPlaying = false;
                    if (animAction != null) {
                        animAction();
                        animAction = null;
                    }
                    return;
                }
            }
            //赋值图片
            setImage(_index_position);
        }
    }

    private void setImage(float _y) {
        rawImage.transform.localPosition = new Vector3(rawImage.transform.localPosition.x,_y,rawImage.transform.localPosition.z);
    }

    public void Play(Action action = null) {
        animAction = action;
        _index_position = _start_position;
        setImage(_start_position);
        IsPlaying = true;
        Foward = true;
    }

    public void PlayReverse(Action action = null) {
        animAction = action;
        _index_position = _start_position;
        setImage(_start_position);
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
        _index_position = _start_position;
        setImage(_index_position);
        animAction = null;
        IsPlaying = false;
    }

    /// <summary>
    /// Rewind keeps the callback; Play then resets the position again and forces forward.
    /// </summary>
    public void Rewind() {
        _index_position = _start_position;
        setImage(_index_position);
        Play(animAction);
    }
}
