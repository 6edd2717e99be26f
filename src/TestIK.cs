/*
 * Pins an animated character's hands to two target transforms through Unity's IK pass, in edit
 * mode as well as play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TestIK : MonoBehaviour {
    public Transform leftHandTarget;
    public Transform rightHandTarget;

    private Animator _animator;

    // Use this for initialization
    void Start () {
        // Cached once; without an Animator, the IK callback does nothing.
        _animator = GetComponent<Animator>();
    }

    /// <summary>
    /// Called by the Animator for layers with IK Pass enabled. Hand weights are set to full even
    /// when a target is unassigned, while positions and rotations are applied only for assigned
    /// targets.
    /// </summary>
    void OnAnimatorIK (int layerIndex) {
        if(_animator != null) {
            _animator.SetLookAtWeight(1f);

            _animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 1f);
            _animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, 1f);
            if(leftHandTarget != null) {
                _animator.SetIKPosition(AvatarIKGoal.LeftHand, leftHandTarget.position);
                _animator.SetIKRotation(AvatarIKGoal.LeftHand, leftHandTarget.rotation);
            }

            _animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1f);
            _animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 1f);
            if(rightHandTarget != null) {
                _animator.SetIKPosition(AvatarIKGoal.RightHand, rightHandTarget.position);
                _animator.SetIKRotation(AvatarIKGoal.RightHand, rightHandTarget.rotation);
            }


        }

    }
}
