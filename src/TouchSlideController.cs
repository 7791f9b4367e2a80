using UnityEngine;

/// <summary>
/// Turns first-touch swipes into stage-select page scrolls; any other touches are ignored.
/// </summary>
public class TouchSlideController : MonoBehaviour {
	
	public enum SwipeDirection {
		None = 0,
		Right = 1,		
		Left = 2
	}

	
	/// <summary>
	/// Compared against vertical drift only.
	/// </summary>
	public float comfortZone = 70.0f;			//! Pixels the swipe is allowed to move in the wrong direction
	public float minSwipeDist = 14.0f;			//! Minimum distance for a swipe to be registered
	public float maxSwipeTime = 0.5f;			//! Maximum time for a swipe to be contemplated
	
	//local variables
	private float startTime;					//! Time we started this swipe
	private Vector2 startPos;					//! The position the touch started at
	private bool couldBeSwipe;					//! Is the swipe valid?
	
	
	//public references
	public SelectStageBtnController StageSelectBinding;
	
	
	public static bool SwipeInEffect;
	public SwipeDirection lastSwipe; 			//! The direction of the latest swipe completed
	public float lastSwipeTime;					//! Last swipe time (useful to know if has finished or not)
	
	
	void Update() {
	
	if(Input.touchCount > 0) {
		
			Touch touch = Input.touches[0];
			switch(touch.phase) {
				case TouchPhase.Began:
					lastSwipe = SwipeDirection.None;
					lastSwipeTime = 0.0f;
				
					couldBeSwipe = true;
					startPos = touch.position;
					startTime = Time.time;
				break;

				case TouchPhase.Moved:
				
					// Static, so every instance shares it; it is set on any movement and never
					// cleared here.
					SwipeInEffect = true; //For change screen cancel.
				
					// If the movement was not in a direction not valid, cancel the swipe check
					if(Mathf.Abs(touch.position.y - startPos.y) > comfortZone) {
					Debug.Log("Not a swipe. Swipe strayed "+((int)Mathf.Abs(touch.position.x-startPos.x))+"px which is "+ ((int)(Mathf.Abs(touch.position.x-startPos.x)-comfortZone)) +"px outside the comfort zone.");
					couldBeSwipe = false;
					}
				break;

				case TouchPhase.Ended:				
				// Check if the swipe has finished, then check if it has been a fast swipe and its larger 
				//than the minimum distance.
				if(couldBeSwipe) {
					// It's a likely swipe
					float swipeTime = Time.time - startTime;
					// Only the horizontal distance counts: a start at x = 100 and an end at x =
					// 130 give 30, which passes the default 14.
					float swipeDist = (new Vector3(0f, touch.position.x, 0f) - new Vector3(0f, startPos.x, 0f)).magnitude;
					
					// Both limits are strict: a swipe of exactly 0.5 s or exactly 14 px is
					// ignored.
					if(swipeTime < maxSwipeTime && swipeDist > minSwipeDist) {
						
						// The distance check guarantees a nonzero difference here, so the sign is
						// always +1 or -1.
						float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
						
						if(swipeValue > 0){
							//right swipe
							
							 lastSwipe = SwipeDirection.Right;
						
							
						}else if(swipeValue < 0){
							lastSwipe = SwipeDirection.Left;
							
						}

						lastSwipeTime = Time.time;
						
						Debug.Log("Found a swipe!  Direction: "+ lastSwipe + " Last Swipe" +lastSwipeTime);
						
						ProcessSwipe(lastSwipe);
					}
				}
				break;
			}
		}
		
		
		
}
	
	
	private void ProcessSwipe(SwipeDirection direction){
		
	// The mapping is reversed: a right swipe calls ScrollLeft and a left swipe calls ScrollRight.
	if(direction == SwipeDirection.Right){
			Debug.Log("Found a swipe!  Direction: Right!!!!");
		if(AllowSwipe(direction))
		
			StageSelectBinding.ScrollLeft();
		
		
		}else if(direction == SwipeDirection.Left){
			Debug.Log("Found a swipe!  Direction: Left!!!!");
			
			
		if(AllowSwipe(direction))
			StageSelectBinding.ScrollRight();
			
		
			}
		
	}
		
		
		/// <summary>
		/// Page 1 is the first page and GlobalAmountOfStages + 1 the last; with 5 stages, page 6
		/// blocks Left swipes and page 1 blocks Right swipes.
		/// </summary>
		public bool AllowSwipe(SwipeDirection direction){
			
			int currentScreen = StageLevelSelectManager.GlobalCurrentPage;
			int MaxScreen = StageLevelSelectManager.GlobalAmountOfStages;
			
			
			// With 0 stages page 1 matches this branch first, so Right is allowed there and Left
			// blocked.
			if(currentScreen == MaxScreen+1){
				
				if(direction == SwipeDirection.Left){
					return false;
				}else if(direction == SwipeDirection.Right){
					return true;
				}//lastpageif
				
				return true;
			}else if(currentScreen == 1){
				
				if(direction == SwipeDirection.Left){
					return true;
				}else if(direction == SwipeDirection.Right){
					return false;
				}//firstpage
				
				
				return true;
			}//emptycheck
			
			return true;
			
		}//end allowSwipe
		
}
