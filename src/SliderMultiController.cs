/*
 * Steps this object between fixed positions. The left points, its own starting position and the
 * right points go into one array in that order, and the slider starts at the middle index. A left
 * click on the left or right button plays a slide sound and moves the index one step toward the
 * start or end. The object then tweens there over MoveTime.
 */
using UnityEngine;

public class SliderMultiController : MonoBehaviour {
	
	protected GameObject SliderMultiGO;
	public GameObject LeftSliderBtn;
	public GameObject RightSliderBtn;
	public float MoveTime;
	
	//arrays
	public Vector3[] PointsLeft;
	public Vector3[] PointsRight;
	public Vector3[] AllPoints;
	
	//iterator
	protected int i;
	protected int j;
	protected int slideIndex;
	protected Vector3 CenterPoint;
	
	protected int TotalLeftPoints;
	protected int TotalRightPoints;	
	public int TotalPoints;

	protected int startpoint;
	protected int midpoint;
	protected int endpoint;
	protected RaycastHit hit;
	
	void Awake(){
		SliderMultiGO = gameObject;
			
		// Counted in Awake so Start can size the combined array.
		TotalLeftPoints = PointsLeft.Length;
		TotalRightPoints = PointsRight.Length;
	}
	
	
	// Use this for initialization
	void Start () {
		
		gameObject.AddComponent("AudioSource");
		audio.minDistance = 400;
		
		//record center point
		CenterPoint = SliderMultiGO.transform.position;
		
		//add all positions to single array
		TotalPoints = TotalLeftPoints + TotalRightPoints +1;
		// One extra slot holds the center, e.g. 2 left and 3 right give 6 points with the center
		// at index 2.
		AllPoints = new Vector3[TotalPoints];
		
		//add all values to one array
		PopulateAllPointsArray();
		
		startpoint = 0;
		// The last valid index, e.g. 5 for 6 points.
		endpoint = (TotalPoints -1);

	}
	
	// Update is called once per frame
	void Update () {
	

		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0))
		{
			
			if(Physics.Raycast(ray, out hit, 100.0f))
			{
				if(hit.transform.name == LeftSliderBtn.name)
				{
					PlaySoundClip("Sound/slider");
					MoveSliderLeft();
				}
				else if(hit.transform.name == RightSliderBtn.name)
				{
					PlaySoundClip("Sound/slider");
					MoveSliderRight();
				}
			}
		}
	}
	
	
	
	
	private void PopulateAllPointsArray(){
		//pick up on Left Points
		for(;i< TotalLeftPoints;i++){
			// i and j are fields that start at 0 and are never reset; i stays the write index
			// across both loops.
			AllPoints[i] = PointsLeft[i];
		}	
		
		//pick up CenterPoint
		midpoint = i;
		// midpoint equals the number of left points, so the slider starts at its own placed
		// position.
		slideIndex = midpoint;
		AllPoints[i] = CenterPoint;
		++i;
		
		//pick up on Right Points
		for(;j <TotalRightPoints;j++){
			// The right points go after the center, e.g. PointsRight[0] lands at index midpoint +
			// 1.
			AllPoints[i] = PointsRight[j];
			++i;
		}
		
	}
	
	
	private void MoveSliderLeft(){
		
		// Keeps slideIndex at 0 or above; at index 0 a left click does nothing.
		if(slideIndex > startpoint){
			print("left btn click" + i + "dd" +startpoint);
			slideIndex--;
			iTween.MoveTo(SliderMultiGO, iTween.Hash("position", AllPoints[slideIndex],
		 									"time", MoveTime));
									
		}
	}
	
	private void MoveSliderRight(){
		
		// Keeps slideIndex at endpoint or below; at the last index a right click does nothing.
		if(slideIndex < endpoint){
			slideIndex++;
			iTween.MoveTo(SliderMultiGO, iTween.Hash("position", AllPoints[slideIndex],
		 									"time", MoveTime));
		}
	}
	
	
	public void PlaySoundClip(string clipName)
	{
		
		if(!RootGameManager.SoundFXMuted){
	     AudioClip HelpSound= Resources.Load(clipName) as AudioClip;
	     audio.PlayOneShot(HelpSound);
		}
	}
	
}
