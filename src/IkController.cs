/*
 * Sets the Animator's IK goals on each IK pass. With ikActive on, the head turns toward lookObj
 * and the hands follow their target transforms at full weight. With it off, every weight drops to
 * zero so plain animation poses the body. ConllisionDetection switches ikActive on in level 3.
 */
using UnityEngine;

public class IkController: MonoBehaviour
{	
	protected Animator animator;	
	public bool ikActive=false;	
	public Transform rightHandObj=null;	
	public Transform leftHandObj=null;	
	public Transform lookObj=null;
	
	void Start () 
	{
		// Stays null without an Animator, and the check in OnAnimatorIK then skips all IK.
		animator = GetComponent<Animator>();	
	}	
	
	void OnAnimatorIK()
	{	
		if(animator) 
		{		
			if(ikActive) 
			{
				if(lookObj != null) 
				{
					animator.SetLookAtWeight(1);
					animator.SetLookAtPosition(lookObj.position);
				}				
				// The hands are placed only if leftHandObj is set; the right hand also needs its
				// own target.
				if(leftHandObj != null)	
				{
					animator.SetIKPositionWeight(AvatarIKGoal.RightHand,1);
					animator.SetIKRotationWeight(AvatarIKGoal.RightHand,1);  
					animator.SetIKPositionWeight(AvatarIKGoal.LeftHand,1);
					animator.SetIKRotationWeight(AvatarIKGoal.LeftHand,1);			
					if(rightHandObj != null)
					{
						animator.SetIKPosition(AvatarIKGoal.RightHand,rightHandObj.position);
						animator.SetIKRotation(AvatarIKGoal.RightHand,rightHandObj.rotation);
					}
					animator.SetIKPosition(AvatarIKGoal.LeftHand,leftHandObj.position);
					animator.SetIKRotation(AvatarIKGoal.LeftHand,leftHandObj.rotation);	
				}			
			}
			else 
			{					
				// Zeroing on each pass lets clearing ikActive release head and hands on the next
				// frame.
				animator.SetIKPositionWeight(AvatarIKGoal.RightHand,0);
				animator.SetIKRotationWeight(AvatarIKGoal.RightHand,0); 
				animator.SetIKPositionWeight(AvatarIKGoal.LeftHand,0);
				animator.SetIKRotationWeight(AvatarIKGoal.LeftHand,0);
				animator.SetLookAtWeight(0);					
			}				
		}
	}
}
