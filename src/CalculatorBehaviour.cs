/*
 * Drives a character's animation state and blend shapes in two steps: the Change methods log a
 * value and raise a UnityEvent, while the Update methods push a value into the Animator or the
 * SkinnedMeshRenderer. Nothing shown calls the Update methods, so values reach the Animator and
 * mesh only through whatever invokes them, such as listeners wired to the events.
 */
using UnityEngine;
using UnityEngine.Events;

public class CalculatorBehaviour : MonoBehaviour
{
    public enum CalculatorState
    {
        Idle,
        ShowToLeft_Begin,
        ShowToLeft_End,
        ShowToLeft_Complete,
        ShowToRight_Begin,
        ShowToRight_End,
        ShowToRight_Complete,
        ShowToBottom_Begin,
        ShowToBottom_End,
        ShowToBottom_Complete,
        /// <summary>
        /// Length is not a state; as the last member it equals the count of real states, ten.
        /// </summary>
        Length
    }

    public enum BlendShapeId
    {
        MouthPose = 0,
        KeySize = 1,
        EyeHeight = 2,
        EyeWidth = 3,
        ArmSize = 4,
        Length = 5
    }

    [Header("Animation")]
    public Animator CalculatorAnimator;
    public CalculatorState CurrentAnimationState;
    public UnityEvent<CalculatorState> OnCurrentAnimationStateChanged;

    [Header("Mesh & BlendShapes")]
    public SkinnedMeshRenderer CalculatorMeshRenderer;
    public UnityEvent<BlendShapeId, float> OnCurrentBlendShapeValueChanged;

    /// <summary>
    /// Sends the enum's integer value, so Idle is 0 and ShowToBottom_Complete is 9; the Animator's
    /// transitions must use the same numbering.
    /// </summary>
    public void UpdateStateInAnimator(CalculatorState state) => CalculatorAnimator.SetInteger("CalculatorState", (int) state);
    public void ChangeCurrentAnimationState(CalculatorState state)
    {
        Debug.Log($"{state}");
        CurrentAnimationState = state;
        OnCurrentAnimationStateChanged.Invoke(state);
    }

    /// <summary>
    /// Casts the id to the mesh's blend shape index, so the enum order must match the mesh's blend
    /// shape order.
    /// </summary>
    public void UpdateBlendShapeInMesh(BlendShapeId blendShapeId, float value) => CalculatorMeshRenderer.SetBlendShapeWeight((int) blendShapeId, value);
    public void ChangeCurrentBlendShapeValue(BlendShapeId blendShapeId, float value)
    {
        Debug.Log($"{blendShapeId}, {value}");
        // Unlike the animation state, the value is not stored on this component; only listeners
        // receive it.
        OnCurrentBlendShapeValueChanged.Invoke(blendShapeId, value);
    }
}
