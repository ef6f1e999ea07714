/*
 * Wires a minus and a plus button to step the integer shown in SelectNumber, down to MinValue or
 * up to MaxValue. When IsCheckOtherReducePlus is set and the other counter oherSelectNumber shows
 * 0, the minus button will not take this counter below 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReducePlusCtrl : MonoBehaviour {
    public int MinValue;
    public int MaxValue = 100;
    public Button ReduceButton;
    public Button PlusButton;
    public Text SelectNumber;
    public bool IsCheckOtherReducePlus;
    public Text oherSelectNumber;

    void Start() {
        if (ReduceButton != null) {
            ReduceButton.onClick.AddListener(() => {
                ReduceEventTrigger();
            });
        }
        if (PlusButton != null) {
            PlusButton.onClick.AddListener(() => {
                PlusEventTrigger();
            });
        }
    }

    private void ReduceEventTrigger() {
        if (SelectNumber != null) {
            string _Number_str = SelectNumber.text.Trim();
            // int.Parse throws if the text is not a whole number, so SelectNumber must hold
            // digits.
            int _number = int.Parse(_Number_str);
            // For example, with the other counter at 0 and this one at 1, pressing minus leaves 1.
            if (IsCheckOtherReducePlus&&oherSelectNumber!=null && int.Parse(oherSelectNumber.text.Trim()) == 0&&_number<=1) {
                return;
            }
            if (_number > MinValue) {
                SelectNumber.text = (_number - 1)+"";
            }
        }
    }
    private void PlusEventTrigger() {
        if (SelectNumber != null) {
            string _Number_str = SelectNumber.text.Trim();
            int _number = int.Parse(_Number_str);
            // Values already at or above MaxValue are left unchanged.
            if (_number >= MaxValue) {
                return;
            }
            SelectNumber.text = (_number + 1) + "";
        }
    }
}
