using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace iGUI {
	
//The iGUISlideShow class inherits from iGUIElement
public class iGUISlideShow : iGUIElement {

    /*
	 * Editable fields that apear in the inspector window
	 */

	//List of all images
	public Texture2D[] images = new Texture2D[0];
	//List of labels for each image
	public GUIContent[] labels = new GUIContent[0];
	//List of sizes for each images
	public Vector2[] sizes = new Vector2[0];
	//List of image scale modes for each image
	public iGUIImageScaleMode[] scaleModes = new iGUIImageScaleMode[0];
	//List of the image styles
	[HideInInspector]
	public GUIStyle[] styles = new GUIStyle[0];
	
	//Duration of time an image stays on screen when it should disappear
	public float imageDuration = 2.0f;
	//Duration for them image to fade in
	public float imageFadeInTime = 1.0f;
	// Duration for the image to fade out
	public float imageFadeOutTime = 1.0f;
	//Time between the next image appearing and fading out.
	public float imageBetweenTime = 0.0f;
    //True if the images should loop
    public bool loop = false;

    //Array of actions to call once this slider completes a loop
	public iGUIAction[] onComplete = new iGUIAction[0];
    //Callback to trigger once this slider completes a loop
	[System.NonSerialized]
	[HideInInspector]
	public iGUIEventCallback completeCallback = null;
	
	//Local variables

	//List of opacities for each image
	List<float> opacities = new List<float>();
	//List of enables for each image
	List<bool> enables = new List<bool>();
	//Color object used when changing opacity
	Color colorLocal = Color.white;
	//Time beteen disabling on image and enabling the images
	float timeBetweenDisableEnable = 0;
	//If the slide show should start
	bool willStart = true;
	//True if the slideshow should shuffle the images before starting a loop
	public bool shuffle = false;
	//Image count
	int imageCount = 0;
	//If the slideshow completed, this is the flag set
	[HideInInspector]
	public bool completed = false;
	//Used for calculating if the element has been disabled or enabled
	bool lastEnabledLocal = true;
	//Running slideshow coroutines
	Coroutine enableRoutine = null;
	Coroutine waitRoutine = null;
	Coroutine disableRoutine = null;
	
	//Called when the element is created
	public override void onCreate() {
		base.onCreate();
		
		//Size the rect if it is the default value
		if (Mathf.Approximately(positionAndSize.x, 0.5f)&&Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f)&&Mathf.Approximately(positionAndSize.height, 0.5f)) {
			//Size of screen
			positionAndSize.width = 1.0f;
			positionAndSize.height = 1.0f;
		}
		//If no images, use default iGUI Logo
		if (!Application.isPlaying && images.Length == 0) {
			images = new Texture2D[1];
			images[0] = iGUIRoot.getTexture("iGUILogoTransparent");
		}
	}
	protected override void afterInit () {
		initActions(onComplete);
	}

	public override List<string> getEventNames() {
		base.getEventNames();
		eventNames.Add("Complete");
		return eventNames;
	}
	public override void refreshStyle() {
		
		//If application is running
		if (Application.isPlaying) {
			
			if (images.Length == 1 && loop) { //If there is only one image and its looping, duplicate it
				Texture2D image = images[0];
				images = new Texture2D[2];
				images[0] = image;
				images[1] = image;
				
				GUIContent label = labels[0];
				labels = new GUIContent[2];
				labels[0] = label;
				labels[1] = label;

				GUIStyle style = styles[0];
				styles = new GUIStyle[2];
				styles[0] = style;
				styles[1] = style;

				Vector2 size = sizes[0];
				sizes = new Vector2[2];
				sizes[0] = size;
				sizes[1] = size;
				
				iGUIImageScaleMode scaleMode = scaleModes[0];
				scaleModes = new iGUIImageScaleMode[2];
				scaleModes[0] = scaleMode;
				scaleModes[1] = scaleMode;
				
				setInitialSizes();
			}
			
			if (imageFadeOutTime+imageBetweenTime < 0.0f) { //If image time is less than 0
				timeBetweenDisableEnable = 0;
			} else {
				timeBetweenDisableEnable = imageFadeOutTime + imageBetweenTime;
			}
			
			imageCount = images.Length;
			
			if (enables.Count == 0) { //If enables need to be created
				for(int i = 0; i < imageCount; i++) {
					opacities.Add(0);
					enables.Add(false);
				}
			}
			
			int count = styles.Length;
			//Reset all the styles
			for(int i = 0; i < count; i++) {
				styles[i].normal.background = images[i];
				iGUIRoot.applyImageScaleMode(styles[i], sizes[i], rect, scaleModes[i]);
			}
			if (shuffle) {
				shuffleAll();
			}
		} else { //Application isn't playing
			
			//Resize all of the arrays that hold image information
			if (styles.Length != images.Length) {
				System.Array.Resize<GUIStyle>(ref styles, images.Length);
			}
			if (labels.Length != images.Length) {
				System.Array.Resize<GUIContent>(ref labels, images.Length);
			}
			if (sizes.Length != images.Length) {
				System.Array.Resize<Vector2>(ref sizes, images.Length);
			}
			if (scaleModes.Length != images.Length) {
				System.Array.Resize<iGUIImageScaleMode>(ref scaleModes, images.Length);
			}
			setInitialSizes();
			//Reset all the styles
			int count = styles.Length;
			for(int i = 0; i < count; i++) {
				if (styles[i] == null) { //On play the style automatically copies, however while editing it doesn't.
					styles[i] = new GUIStyle();
				}
				styles[i].normal.background = images[i];
				iGUIRoot.applyImageScaleMode(styles[i], sizes[i], rect, scaleModes[i]);
			}
		}
	}
	private void setInitialSizes() {
		int count = sizes.Length;
		for(int i = 0; i < count; i++) {
			if (sizes[i].x == 0 && sizes[i].y == 0) { //Using actual size of the image
				sizes[i].x = images[i].width;
				sizes[i].y = images[i].height;
			}
		}
	}
	
	internal override void draw() {
		
		if (willStart && Application.isPlaying && imageCount > 0) { //The slideshow has not started, it should start now and isn't empty
			enableRoutine = StartCoroutine(enableImage(0, 1.0f));
			willStart = false;
		}
		
		//Calculate if the element was just disabled or enabled
		if (lastEnabledLocal && !enabled) {
			if (enableRoutine != null) StopCoroutine(enableRoutine);
			if (waitRoutine != null) StopCoroutine(waitRoutine);
			if (disableRoutine != null) StopCoroutine(disableRoutine);
		}
		if (!lastEnabledLocal && enabled) {
			willStart = true;
		}
		lastEnabledLocal = enabled;
		
		beforeDraw();
		
		for(int i = 0; i < imageCount ; i++) {
			if (enables[i]) {
				drawImage(i);
			}
		}
		base.draw();
	}
	#region Slideshow simulation - runs independant of frame rate
	//Wait for a delay before enabling an image and then start the waitImage coroutine
	IEnumerator enableImage(int index, float delay) {
		
		float startTime = Time.realtimeSinceStartup;
		float timer = startTime + delay;
		while( Time.realtimeSinceStartup < timer ) {
			yield return null;
		}
		
		enables[index] = true;
		
		startTime = Time.realtimeSinceStartup;
		
		timer = startTime + imageFadeInTime;
		
		float t = 0;
		float speed = 1.0f / imageFadeInTime;
		//Fade the iamge in over imageFadeInTime
		while( Time.realtimeSinceStartup < timer ) {
			t = (Time.realtimeSinceStartup - startTime) * speed;
			
			opacities[index] = Mathf.SmoothStep(0,1, t);
			yield return null;
		}
		opacities[index] = 1;
		
		waitRoutine = StartCoroutine(waitImage(index)); //Wait for imageDuration
	}
	
	#region Loops
	//Waits for imageDuration seconds before starting the disableImage
	IEnumerator waitImage(int index) {
		float startTime = Time.realtimeSinceStartup;
		float timer = startTime + imageDuration;
		while( Time.realtimeSinceStartup < timer ) {
			yield return null;
		}
		
		disableRoutine = StartCoroutine(disableImage(index));
	}
	
	//Fades out the slide for imageFadeOutTime
	IEnumerator disableImage(int index) {
		
		if (index+1 == imageCount) { //Last image
			if (loop) {
				//Resuffle all images before going to the next one.
				if (shuffle) {
					shuffleAll();
				}
				
				//Start looping back to the beging with the first image
				enableRoutine = StartCoroutine(enableImage( (index+1) % imageCount, timeBetweenDisableEnable));
			}
					
		} else { //Not last image
			
			//Start the next slide
			enableRoutine = StartCoroutine(enableImage(index+1, timeBetweenDisableEnable));
				
		}
		
		//Fade out the image over imageFadeOutTime
		float startTime = Time.realtimeSinceStartup;
		float timer = startTime + imageFadeOutTime;
		float t = 0;
		float speed = 1.0f / imageFadeOutTime;
		while( Time.realtimeSinceStartup < timer ) {
			t = (Time.realtimeSinceStartup - startTime) * speed;

			opacities[index] = Mathf.SmoothStep(1,0,t);
			yield return null;
		}
		opacities[index] = 0;
		enables[index] = false;
		if(index + 1 == imageCount) { //If this was the last image
			if (!loop) { //There were no loops
				//Set the slideShow as completed
				completed = true;
				setEnabled(false); //Disable element because its not used anymore
				
				executeEvent("Complete");
				if (completeCallback != null) {
					completeCallback(this);
				}
				executeActions(onComplete);
			}
		}
	}
	#endregion
	
	#endregion
	
	#region Helper Functions
	void drawImage(int index) {
		float saveAlpha = GUI.color.a;
		colorLocal.a = saveAlpha * opacities[index];
		GUI.color = colorLocal;
		GUI.Box(rect,labels[index],styles[index]);
		colorLocal.a = saveAlpha;
		GUI.color = colorLocal;
	}
	private void shuffleAll() {
		int count = images.Length-1;
		while(count > 1) {
			int a = Random.Range(0,count);
			count--;
			
			Texture2D tempImage = images[count];
			images[count] = images[a];
			images[a] = tempImage;
			
			GUIContent tempLabel = labels[count];
			labels[count] = labels[a];
			labels[a] = tempLabel;
			
			GUIStyle tempStyle = styles[count];
			styles[count] = styles[a];
			styles[a] = tempStyle;
			
			bool tempEnable = enables[count];
			enables[count] = enables[a];
			enables[a] = tempEnable;
			
			float tempOpacity = opacities[count];
			opacities[count] = opacities[a];
			opacities[a] = tempOpacity;
			
			Vector2 tempSize = sizes[count];
			sizes[count] = sizes[a];
			sizes[a] = tempSize;
			
			iGUIImageScaleMode tempScaleMode = scaleModes[count];
			scaleModes[count] = scaleModes[a];
			scaleModes[a] = tempScaleMode;
		}
	}
	#endregion
	#region Public Functions
	public void addImage(Texture2D image, iGUIImageScaleMode scaleMode) {
		System.Array.Resize<Texture2D>(ref images, images.Length+1);
		images[images.Length-1] = image;
		enables.Add(false);
		opacities.Add(0);
		
		//Resize all of the arrays that hold image information
		if (styles.Length != images.Length) {
			System.Array.Resize<GUIStyle>(ref styles, images.Length);
		}
		if (labels.Length != images.Length) {
			System.Array.Resize<GUIContent>(ref labels, images.Length);
		}
		if (sizes.Length != images.Length) {
			System.Array.Resize<Vector2>(ref sizes, images.Length);
		}
		if (scaleModes.Length != images.Length) {
			System.Array.Resize<iGUIImageScaleMode>(ref scaleModes, images.Length);
		}
		scaleModes[scaleModes.Length-1] = scaleMode;
		setInitialSizes();
		//Reset all the styles
		int count = styles.Length;
		for(int i = 0; i < count; i++) {
			if (styles[i] == null) { //On play the style automatically copies, however while editing it doesn't.
				styles[i] = new GUIStyle();
			}
			styles[i].normal.background = images[i];
			iGUIRoot.applyImageScaleMode(styles[i], sizes[i], rect, scaleModes[i]);
		}
		refreshStyle();
	}
	#endregion
}

}
