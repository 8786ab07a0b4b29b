/*
 * Draws an immediate-mode tuning panel for the Vehicle2D on the same GameObject and shows its live
 * values. Start reads a saved PlayerPrefs flag that turns on ProTunerMode. OnGUI then draws an
 * open/close button and, while the panel is open, a three-tab toolbar that calls GeneralSettings,
 * WheelsSettings or Info every frame. Those methods place rows top to bottom by moving the shared
 * startY field, and each slider writes its value straight into the vehicle or its wheels.
 * SetGUIColor and RestoreGUIColor pass the previous GUI.color through one static field.
 */
using UnityEngine;
using System;

public class V2DGameSettingPanel : MonoBehaviour {

	/// <summary>
	/// Raw saved value; only 1 turns ProTunerMode on, and any other value leaves it at its
	/// Inspector setting.
	/// </summary>
	private int TunerModeUnlocked;
	public bool ProTunerMode;
	/// <summary>
	/// True while the panel is open. Only the OnGUI button and TuneEnabled change it, and both
	/// require ProTunerMode, so without it the panel never opens.
	/// </summary>
	private bool settingsMode;

	/// <summary>
	/// Kept across frames because GUI.Toolbar returns the clicked index, or the passed-in one if
	/// nothing was clicked; 0 is General, 1 Wheels, 2 Info.
	/// </summary>
	private int toolbarIndex;
	/// <summary>
	/// Holds a single saved color, shared by all instances because it is static. Two SetGUIColor
	/// calls without a restore in between overwrite the first saved color.
	/// </summary>
	private static Color GUI_COLOR = Color.white; 

	/// <summary>
	/// Vertical layout cursor; each tab method resets it to the same top offset before adding gap
	/// per row.
	/// </summary>
	private float startY;

	// Current Vehicle
	private Vehicle2D vehicle { get { return gameObject.GetComponent<Vehicle2D>(); } }

	/// <summary>
	/// Reference wheel for the Wheels tab: its current value seeds each slider, and the result is
	/// copied to every wheel, so at least one wheel must exist.
	/// </summary>
	private Wheel2D wheel { get { return vehicle.parts.wheels[0]; } }

	public GUISkin skin;
	

	void Start(){
		TunerModeUnlocked = PlayerPrefs.GetInt("ProTunerMode", 0);//Check what was Saved before, if there is nothing then the 0 will be returned

		if(TunerModeUnlocked == 1){
			ProTunerMode = true;
		}
	}

	private void TuneEnabled(){

		if(ProTunerMode){
			if(!settingsMode){
				settingsMode = true;
			}
			else if(settingsMode){
				settingsMode = !settingsMode;
			}
		}

	}




	// Settings Panel
	private void OnGUI(){



		// The label tracks settingsMode, so the same button both opens and closes the panel.
		string buttonString = "";



		if(settingsMode){
			buttonString = "Close";
		}else{
			buttonString = "Tuning";
		}


		if(ProTunerMode){
			// Close / Enable tuner button
			Rect rect = new Rect( Screen.width * 1, Screen.height * 0.015873015f, Screen.width * 0.15454546f,Screen.height * 0.13492064f);
			if(settingsMode){
				rect = new Rect (Screen.width * 0.8333333f, Screen.height * 0.015873015f, Screen.width * 0.15454546f,Screen.height * 0.13492064f);
			}
			if (GUI.Button(rect,buttonString)) {
				settingsMode = !settingsMode;
			}
		}


		// If Settings Menu is Open
		if(settingsMode == true){

			String[] toolbarStrings = {"General", "Wheels", "Info"};

			// Spans about 57% of the screen width along the top; its index is stored back so the
			// selected tab persists.
			toolbarIndex = GUI.Toolbar (new Rect(Screen.width * 0.015873015f, Screen.height * 0.015873015f, Screen.width * 0.56666666f,Screen.height * 0.13492064f), toolbarIndex, toolbarStrings);

			// Any index outside 0 to 2 draws no tab content.
			switch(toolbarIndex){
			case 0:
				GeneralSettings();
				break;
			case 1:
				WheelsSettings();
				break; 
			case 2:
				Info();
				break; 
			default:
				break; 
			}
		}
	}

	/// <summary>
	/// Only its width is used, as a row width; for example, on a 1000-pixel-wide screen it is 340.
	/// </summary>
	private Rect position { get { return new Rect(Screen.width * 0.015873015f, Screen.height * 0.15873015f, Screen.width * 0.34f, Screen.height * 0.3030303f); } }
	private float RIGHT_MARGIN { get { return 0f; } }

	private void Info(){

		startY = Screen.height * 0.15873015f;
		float gap = Screen.height * 0.049751244f;
		Rect boxR = new Rect(0, Screen.height * 0.15873015f, Screen.width * 0.3030303f, Screen.height * 0.58823526f);
		GUI.Box(boxR, string.Empty); 

		// With a 1000-pixel screen this is 170, so a value label sits 170 pixels right of its
		// caption.
		float halfFieldWidth = (position.width - RIGHT_MARGIN) / 2; 

		// Speed Label
		string tempSpeed = System.Math.Round (vehicle.speed,2).ToString();


		startY += gap;
		GUI.skin = skin;
		GUI.Label(new Rect(15, startY, halfFieldWidth, 30), "Speed:"); 
		GUI.Label(new Rect(halfFieldWidth + 15, startY, halfFieldWidth, 30), tempSpeed); 
		startY += gap;


		// Torque Label
		string tempTorque = System.Math.Round(vehicle.currentTorgue,2).ToString();
		GUI.Label(new Rect(15, startY, halfFieldWidth, 30), "Torque:"); 
		GUI.Label(new Rect(halfFieldWidth + 5, startY, halfFieldWidth, 30), tempTorque); 
		startY += gap + 5;

		boxR = new Rect(15, startY, position.width - RIGHT_MARGIN, 30); 
		GUI.skin = skin;
		GUI.Label(boxR, "Wheels:");

		// Each wheel adds a name row, an angular speed row, a compression row and 10 extra pixels.
		foreach(Wheel2D w in vehicle.parts.wheels) {
			// A destroyed or missing wheel triggers a parts refresh and stops drawing for this
			// frame; the next OnGUI call draws the list again.
			if(w == null) {
				vehicle.parts.Refresh();
				return;
			}
			startY += gap;
			GUI.Label(new Rect(15, startY, halfFieldWidth, 30), w.name); 

			startY += gap;
			string tempRotationSpeed = Math.Abs(Math.Round(w.angularSpeed, 2)).ToString();
			GUI.Label(new Rect(15, startY, halfFieldWidth, 30), "Angular Speed:"); 
			GUI.Label(new Rect(halfFieldWidth + 5, startY, halfFieldWidth, 30), tempRotationSpeed); 

			startY += gap;
			GUI.Label(new Rect(15, startY, halfFieldWidth, 30), "Suspension Comp:"); 
			// Colors compression against the stroke; for a stroke of 0.2, 0.18 or more is red, 0.1
			// or more is yellow, and anything less is green.
			if(w.suspensionCompressionDistance >= w.suspension.Stroke * 0.9){
				SetGUIColor(Color.red);
			}else if (w.suspensionCompressionDistance >= w.suspension.Stroke * 0.5){
				SetGUIColor(Color.yellow);
			}else{
				SetGUIColor(Color.green);
			}
			GUI.Label(new Rect(halfFieldWidth + 5, startY, halfFieldWidth, 30), w.suspensionCompressionPercentage.ToString() + "%"); 
			// Restores the color so later labels and later frames draw in the color that was
			// active before.
			RestoreGUIColor();


			startY += 10;
		}
	}

	private void WheelsSettings(){

		startY = Screen.height * 0.15873015f;
		float gap = Screen.height * 0.049751244f;

		Rect boxR = new Rect(0, Screen.height * 0.15873015f, Screen.width * 0.37037036f, Screen.height * 0.7692308f);
		GUI.Box(boxR, string.Empty); 



		boxR = new Rect(15, startY, position.width - RIGHT_MARGIN, 30); 
		GUI.skin = skin;
		GUI.Label(boxR, "Wheel Size:");
		startY += gap;
		// The slider edits the first wheel, and the loop copies that value to all wheels, so after
		// one draw every wheel shares it.
		wheel.size = GUI.HorizontalSlider (new Rect (5, startY, position.width - RIGHT_MARGIN, 16) , wheel.size, 0.1f, 2f);
		foreach(Wheel2D w in vehicle.parts.wheels) {
			w.size = wheel.size;
		}
		startY += gap;


		boxR = new Rect(15, startY, position.width - RIGHT_MARGIN, 30); 
		GUI.Label(boxR, "Wheel Weight:"); 
		startY += gap;
		wheel.mass = GUI.HorizontalSlider (new Rect (5, startY, position.width - RIGHT_MARGIN, 16) , wheel.mass, 1f, 100f);
		foreach(Wheel2D w in vehicle.parts.wheels) {
			w.mass = wheel.mass;
		}
		startY += gap;


		boxR = new Rect(15, startY, position.width - RIGHT_MARGIN, 30); 
		GUI.Label(boxR, "Wheel Grip:"); 
		startY += gap;
		wheel.tenacity = GUI.HorizontalSlider (new Rect (5, startY, position.width - RIGHT_MARGIN, 16) , wheel.tenacity, 0, 100);
		foreach(Wheel2D w in vehicle.parts.wheels) {
			w.tenacity = wheel.tenacity;
		}
		startY += gap;


		boxR = new Rect(15, startY, position.width - RIGHT_MARGIN, 30); 
		GUI.Label(boxR, "Joint Max Force:"); 
		startY += gap;
		wheel.suspension.maximumForce = GUI.HorizontalSlider (new Rect (5, startY, position.width - RIGHT_MARGIN, 16) , wheel.suspension.maximumForce, -100f, 100f);
		foreach(Wheel2D w in vehicle.parts.wheels) {
			w.suspension.maximumForce = wheel.suspension.maximumForce;
		}
		startY += gap;


		boxR = new Rect(15, startY, position.width - RIGHT_MARGIN, 30); 
		GUI.Label(boxR, "Suspension Height:"); 
		startY += gap;
		// Limit is read from the first wheel into a local, and the slider result is then written
		// to every wheel, including the first.
		float edge = wheel.suspension.Limit;
		edge = GUI.HorizontalSlider (new Rect (5, startY, position.width - RIGHT_MARGIN, 16) , edge, 0, 2);
		foreach(Wheel2D w in vehicle.parts.wheels) {
			w.suspension.Limit = edge;
		}
		startY += gap;

		boxR = new Rect(15, startY, position.width - RIGHT_MARGIN, 30); 
		GUI.Label(boxR, "Suspension Spring:"); 
		startY += gap;
		wheel.suspension.Spring = GUI.HorizontalSlider (new Rect (5, startY, position.width - RIGHT_MARGIN, 16) , wheel.suspension.Spring, 0, 100);
		foreach(Wheel2D w in vehicle.parts.wheels) {
			w.suspension.Spring =wheel.suspension.Spring;
		}
		startY += gap;
		boxR = new Rect(15, startY, position.width - RIGHT_MARGIN, 30); 
		GUI.Label(boxR, "Suspension Damper:"); 
		startY += gap;
		wheel.suspension.Damper = GUI.HorizontalSlider (new Rect (5, startY, position.width - RIGHT_MARGIN, 16) , wheel.suspension.Damper, -100, 100);
		foreach(Wheel2D w in vehicle.parts.wheels) {
			w.suspension.Damper = wheel.suspension.Damper;
		}
	}



	private void GeneralSettings(){

		startY = Screen.height * 0.15873015f;
		float gap = Screen.height * 0.049751244f;
		Rect boxR = new Rect(0, Screen.height * 0.15873015f, Screen.width * 0.37037036f, Screen.height * 0.7692308f);
		GUI.Box(boxR, string.Empty); 

		boxR = new Rect(15, startY, position.width - RIGHT_MARGIN, 30); 
		GUI.skin = skin;
		GUI.Label(boxR, "Weight:");
		startY += gap;
		// The General tab writes straight to the vehicle every frame; when the user does not move
		// a slider, the same value is written back.
		vehicle.mass = GUI.HorizontalSlider (new Rect (5, startY, position.width - RIGHT_MARGIN, 16) , vehicle.mass, 1, 100);
		startY += gap;

		boxR = new Rect(15, startY, position.width - RIGHT_MARGIN, 30); 
		GUI.Label(boxR, "Drag:"); 
		startY += gap;
		vehicle.drag = GUI.HorizontalSlider (new Rect (5, startY, position.width - RIGHT_MARGIN, 16) , vehicle.drag, 0, 2);
		startY += gap;

		boxR = new Rect(15, startY, position.width - RIGHT_MARGIN, 30); 
		GUI.Label(boxR, "Angular Drag:"); 
		startY += gap;
		vehicle.angularDrag = GUI.HorizontalSlider (new Rect (5, startY, position.width - RIGHT_MARGIN, 16) , vehicle.angularDrag, 0, 2);
		startY += gap;

		boxR = new Rect(15, startY, position.width - RIGHT_MARGIN, 30); 
		GUI.Label(boxR, "Tilt Power:"); 
		startY += gap;
		vehicle.tiltPower = GUI.HorizontalSlider (new Rect (5, startY, position.width - RIGHT_MARGIN, 16) , vehicle.tiltPower, 0, 100);
		startY += gap;

		boxR = new Rect(15, startY, position.width - RIGHT_MARGIN, 30); 
		GUI.Label(boxR, "Torque:"); 
		startY += gap;
		vehicle.torque = GUI.HorizontalSlider (new Rect (5, startY, position.width - RIGHT_MARGIN, 16) , vehicle.torque, 0, 100);
		startY += gap;

		boxR = new Rect(15, startY, position.width - RIGHT_MARGIN, 30); 
		GUI.Label(boxR, "Max Speed:"); 
		startY += gap;
		vehicle.maxSpeed = GUI.HorizontalSlider (new Rect (5, startY, position.width - RIGHT_MARGIN, 16) , vehicle.maxSpeed, 0.5f, 100);
		startY += gap;


		boxR = new Rect(15, startY, position.width - RIGHT_MARGIN, 30); 
		GUI.Label(boxR, "Max Wheels Rotation Speed:"); 
		startY += gap;
		vehicle.maxWheelsRotationSpeed = GUI.HorizontalSlider (new Rect (5, startY, position.width - RIGHT_MARGIN, 16) , vehicle.maxWheelsRotationSpeed, 0, 100);
	}


	/// <summary>
	/// Saves the current GUI.color before replacing it, so it must be paired with RestoreGUIColor.
	/// </summary>
	public static void SetGUIColor(Color c) 
	{
		GUI_COLOR = GUI.color;
		GUI.color = c; 
	}

	/// <summary>
	/// Puts back the color saved by the last SetGUIColor call.
	/// </summary>
	public static void RestoreGUIColor() 
	{
		GUI.color = GUI_COLOR; 
	}
}
