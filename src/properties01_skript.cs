/*
 * Drives a property panel for the object held in drag_camera_skript.selected. Start looks up the
 * colour picker and each toggle, slider and input field among this panel's children by name.
 * nastav_podla_objektu reads the selected object's vlastnosti_obj, shows only the controls whose
 * ukaz_ flag is set, stacks them top to bottom, loads the stored vars into them, and fits the
 * panel and its BoxCollider2D to what is shown. ukaz_cele_properties_menu then slides the panel
 * in, and the *_changed methods carry edits back by rounding the control values and writing them
 * into the selected object's vars. Start must run before any other method, since every control
 * field stays null until then.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


/// <summary>
/// The GameObject this sits on needs a RectTransform and a BoxCollider2D, and it needs child
/// objects with exactly the names looked up in Start.
/// </summary>
public class properties01_skript : MonoBehaviour {


	/// <summary>
	/// Although this field is public, Start replaces it with the ColorPicker found on the child
	/// named picker, so anything assigned in the Inspector is overwritten.
	/// </summary>
	public ColorPicker picker;
	/// <summary>
	/// Found by scene name in Start. Only ukaz_cele_properties_menu uses it, to reach its
	/// obdlznik_selector_skript.
	/// </summary>
	GameObject obdlznik;

	/// <summary>
	/// Vertical gap added below every shown control during stacking. For example, two shown
	/// controls of height 30 leave posun at -10 - 45 - 45 = -100.
	/// </summary>
	float medzi = 15;

	/// <summary>
	/// Each slider below has a label Text found as its child, which the matching *_changed method
	/// rewrites. The toggles have no label field.
	/// </summary>
	Toggle collide_toggle;
	Toggle static_toggle;
	Toggle soft_toggle;
	Slider density_slider;
	Text density_txt;
	Slider hero_slider;
	Text hero_txt;
	Toggle limit_angle_toggle;
	Slider upper_angle_slider;
	Text upper_angle_txt;
	Slider lower_angle_slider;
	Text lower_angle_txt;
	Toggle use_motor_toggle;
	Slider motor_torque_slider;
	Text motor_torque_txt;
	Slider timer_slider;
	Text timer_txt;
	Slider motor_speed_slider;
	Text motor_speed_txt;
	Toggle limit_range_toggle;
	Slider upper_range_slider;
	Text upper_range_txt;
	Slider lower_range_slider;
	Text lower_range_txt;
	Toggle use_motor_toggle2;
	Slider motor_force_slider;
	Text motor_force_txt;
	Slider motor_speed_slider2;
	Text motor_speed_txt2;
	InputField input_field;


	void Start () {
		// GameObject.Find only returns active objects, so obdlznik must be active when Start runs.
		obdlznik = GameObject.Find ("obdlznik");

		picker = transform.Find ("picker").gameObject.GetComponent<ColorPicker> ();

		// Every picker change goes straight onto the selected object's SpriteRenderer and nothing
		// is stored in vlastnosti_obj. The colour therefore lives only on the renderer, and
		// nastav_podla_objektu reads it back from there.
		picker.onValueChanged.AddListener (delegate(Color color) {
			if (drag_camera_skript.selected != null) {
				drag_camera_skript.selected.GetComponent<SpriteRenderer> ().color = color;
			}
		});
		picker.CurrentColor = Color.white;

		collide_toggle = transform.Find ("collide_toggle").GetComponent<Toggle> ();

		static_toggle = transform.Find ("static_toggle").GetComponent<Toggle> ();

		soft_toggle = transform.Find ("soft_toggle").GetComponent<Toggle> ();

		density_slider = transform.Find ("density_slider").GetComponent<Slider> ();
		// Transform.Find with a plain name searches only direct children, so each label must sit
		// directly under its own slider, not under the panel.
		density_txt = density_slider.transform.Find ("density_txt").GetComponent<Text> ();

		hero_slider = transform.Find ("hero_slider").GetComponent<Slider> ();
		hero_txt = hero_slider.transform.Find ("hero_txt").GetComponent<Text> ();

		limit_angle_toggle = transform.Find ("limit_angle_toggle").GetComponent<Toggle> ();

		upper_angle_slider = transform.Find ("upper_angle_slider").GetComponent<Slider> ();
		upper_angle_txt = upper_angle_slider.transform.Find ("upper_angle_txt").GetComponent<Text> ();

		lower_angle_slider = transform.Find ("lower_angle_slider").GetComponent<Slider> ();
		lower_angle_txt = lower_angle_slider.transform.Find ("lower_angle_txt").GetComponent<Text> ();

		use_motor_toggle = transform.Find ("use_motor_toggle").GetComponent<Toggle> ();

		motor_torque_slider = transform.Find ("motor_torque_slider").GetComponent<Slider> ();
		motor_torque_txt = motor_torque_slider.transform.Find ("motor_torque_txt").GetComponent<Text> ();

		timer_slider = transform.Find ("timer_slider").GetComponent<Slider> ();
		timer_txt = timer_slider.transform.Find ("timer_txt").GetComponent<Text> ();

		motor_speed_slider = transform.Find ("motor_speed_slider").GetComponent<Slider> ();
		motor_speed_txt = motor_speed_slider.transform.Find ("motor_speed_txt").GetComponent<Text> ();

		limit_range_toggle = transform.Find ("limit_range_toggle").GetComponent<Toggle> ();

		upper_range_slider = transform.Find ("upper_range_slider").GetComponent<Slider> ();
		upper_range_txt = upper_range_slider.transform.Find ("upper_range_txt").GetComponent<Text> ();

		lower_range_slider = transform.Find ("lower_range_slider").GetComponent<Slider> ();
		lower_range_txt = lower_range_slider.transform.Find ("lower_range_txt").GetComponent<Text> ();

		use_motor_toggle2 = transform.Find ("use_motor_toggle2").GetComponent<Toggle> ();

		motor_force_slider = transform.Find ("motor_force_slider").GetComponent<Slider> ();
		motor_force_txt = motor_force_slider.transform.Find ("motor_force_txt").GetComponent<Text> ();

		motor_speed_slider2 = transform.Find ("motor_speed_slider2").GetComponent<Slider> ();
		motor_speed_txt2 = motor_speed_slider2.transform.Find ("motor_speed_txt2").GetComponent<Text> ();

		input_field = transform.Find ("input_field").GetComponent<InputField> ();

		// Gives the input field's own CanvasRenderer the default UI material with a plain white
		// texture.
		input_field.GetComponent<CanvasRenderer> ().SetMaterial (Graphic.defaultGraphicMaterial, Texture2D.whiteTexture);
	}

	/// <summary>
	/// Running Y position used while stacking controls. After nastav_podla_objektu it holds minus
	/// the total stacked height, and a value of -10 means no control was shown.
	/// </summary>
	public float posun;
	/// <summary>
	/// Reads drag_camera_skript.selected, its name and its vlastnosti_obj directly, so both the
	/// object and the component must be present when this is called. Each block below either places
	/// a control at Y = posun with a zero-duration moveY and lowers posun, or hides the control.
	/// </summary>
	public void nastav_podla_objektu() {
		posun = -10;
		print ("nastavujem podla objektu:!!!!!!!!!!!!!!!!!!!!!!!!!!:" + drag_camera_skript.selected.name);

		// The colour is copied only when a SpriteRenderer exists. Otherwise the picker keeps
		// whatever colour it showed last.
		if (drag_camera_skript.selected.GetComponent<SpriteRenderer> () != null) {
			picker.CurrentColor = drag_camera_skript.selected.GetComponent<SpriteRenderer> ().color;
		}
		vlastnosti_obj v = drag_camera_skript.selected.GetComponent<vlastnosti_obj> ();
		if (v.ukaz_color == true) {
			// A shown control sits at the current posun, and posun then drops by its rect height
			// plus medzi. For example, a picker of height 200 goes to -10 and the next shown
			// control to -225. Hidden controls leave posun unchanged, so no gaps appear.
			LeanTween.moveY (picker.GetComponent<RectTransform> (), posun, 0f);
			picker.gameObject.SetActive (true);
			posun = posun - picker.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			picker.gameObject.SetActive (false);
		}

		if (v.ukaz_collide == true) {
			LeanTween.moveY (collide_toggle.GetComponent<RectTransform> (), posun, 0f);
			collide_toggle.gameObject.SetActive (true);
			posun = posun - collide_toggle.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			collide_toggle.gameObject.SetActive (false);
		}

		if (v.ukaz_static == true) {
			LeanTween.moveY (static_toggle.GetComponent<RectTransform> (), posun, 0f);
			static_toggle.gameObject.SetActive (true);
			posun = posun - static_toggle.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			static_toggle.gameObject.SetActive (false);
		}

		if (v.ukaz_soft == true) {
			LeanTween.moveY (soft_toggle.GetComponent<RectTransform> (), posun, 0f);
			soft_toggle.gameObject.SetActive (true);
			posun = posun - soft_toggle.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			soft_toggle.gameObject.SetActive (false);
		}

		if (v.ukaz_density == true) {
			LeanTween.moveY (density_slider.GetComponent<RectTransform> (), posun, 0f);
			density_slider.gameObject.SetActive (true);
			posun = posun - density_slider.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			density_slider.gameObject.SetActive (false);
		}

		if (v.ukaz_hero == true) {
			LeanTween.moveY (hero_slider.GetComponent<RectTransform> (), posun, 0f);
			hero_slider.gameObject.SetActive (true);
			posun = posun - hero_slider.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			hero_slider.gameObject.SetActive (false);
		}

		if (v.ukaz_limit_angle == true) {
			LeanTween.moveY (limit_angle_toggle.GetComponent<RectTransform> (), posun, 0f);
			limit_angle_toggle.gameObject.SetActive (true);
			posun = posun - limit_angle_toggle.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			limit_angle_toggle.gameObject.SetActive (false);
		}

		if (v.ukaz_upper_angle == true) {
			LeanTween.moveY (upper_angle_slider.GetComponent<RectTransform> (), posun, 0f);
			upper_angle_slider.gameObject.SetActive (true);
			posun = posun - upper_angle_slider.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			upper_angle_slider.gameObject.SetActive (false);
		}

		if (v.ukaz_lower_angle == true) {
			LeanTween.moveY (lower_angle_slider.GetComponent<RectTransform> (), posun, 0f);
			lower_angle_slider.gameObject.SetActive (true);
			posun = posun - lower_angle_slider.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			lower_angle_slider.gameObject.SetActive (false);
		}

		if (v.ukaz_use_motor == true) {
			LeanTween.moveY (use_motor_toggle.GetComponent<RectTransform> (), posun, 0f);
			use_motor_toggle.gameObject.SetActive (true);
			posun = posun - use_motor_toggle.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			use_motor_toggle.gameObject.SetActive (false);
		}

		// The order of these blocks fixes the stacking order, which differs from the field order:
		// motor speed sits above torque, the second speed above force, and timer and input field
		// come last.
		if (v.ukaz_motor_speed == true) {
			LeanTween.moveY (motor_speed_slider.GetComponent<RectTransform> (), posun, 0f);
			motor_speed_slider.gameObject.SetActive (true);
			posun = posun - motor_speed_slider.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			motor_speed_slider.gameObject.SetActive (false);
		}

		if (v.ukaz_motor_torque == true) {
			LeanTween.moveY (motor_torque_slider.GetComponent<RectTransform> (), posun, 0f);
			motor_torque_slider.gameObject.SetActive (true);
			posun = posun - motor_torque_slider.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			motor_torque_slider.gameObject.SetActive (false);
		}

		if (v.ukaz_limit_range == true) {
			LeanTween.moveY (limit_range_toggle.GetComponent<RectTransform> (), posun, 0f);
			limit_range_toggle.gameObject.SetActive (true);
			posun = posun - limit_range_toggle.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			limit_range_toggle.gameObject.SetActive (false);
		}

		if (v.ukaz_upper_range == true) {
			LeanTween.moveY (upper_range_slider.GetComponent<RectTransform> (), posun, 0f);
			upper_range_slider.gameObject.SetActive (true);
			posun = posun - upper_range_slider.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			upper_range_slider.gameObject.SetActive (false);
		}

		if (v.ukaz_lower_range == true) {
			LeanTween.moveY (lower_range_slider.GetComponent<RectTransform> (), posun, 0f);
			lower_range_slider.gameObject.SetActive (true);
			posun = posun - lower_range_slider.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			lower_range_slider.gameObject.SetActive (false);
		}

		if (v.ukaz_use2_motor == true) {
			LeanTween.moveY (use_motor_toggle2.GetComponent<RectTransform> (), posun, 0f);
			use_motor_toggle2.gameObject.SetActive (true);
			posun = posun - use_motor_toggle2.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			use_motor_toggle2.gameObject.SetActive (false);
		}

		if (v.ukaz_motor2_speed == true) {
			LeanTween.moveY (motor_speed_slider2.GetComponent<RectTransform> (), posun, 0f);
			motor_speed_slider2.gameObject.SetActive (true);
			posun = posun - motor_speed_slider2.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			motor_speed_slider2.gameObject.SetActive (false);
		}

		if (v.ukaz_motor_force == true) {
			LeanTween.moveY (motor_force_slider.GetComponent<RectTransform> (), posun, 0f);
			motor_force_slider.gameObject.SetActive (true);
			posun = posun - motor_force_slider.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			motor_force_slider.gameObject.SetActive (false);
		}


		if (v.ukaz_timer == true) {
			LeanTween.moveY (timer_slider.GetComponent<RectTransform> (), posun, 0f);
			timer_slider.gameObject.SetActive (true);
			posun = posun - timer_slider.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			timer_slider.gameObject.SetActive (false);
		}

		if (v.ukaz_input_field == true) {
			LeanTween.moveY (input_field.GetComponent<RectTransform> (), posun, 0f);
			input_field.gameObject.SetActive (true);
			posun = posun - input_field.GetComponent<RectTransform> ().rect.height;
			posun = posun - medzi;
		} else {
			input_field.gameObject.SetActive (false);
		}

		//parametre
		collide_toggle.isOn = v.vars.collide;
		// Values are loaded after layout, including into controls that are now hidden. Assigning
		// isOn, value or text raises the control's change event when the new value differs from
		// the old one.
		static_toggle.isOn = v.vars.staticc;
		soft_toggle.isOn = v.vars.soft;
		// Slider.value clamps to the slider's own min and max, so a stored density outside that
		// range appears as the nearest limit.
		density_slider.value = v.vars.density;
		hero_slider.value = v.vars.hero;
		limit_angle_toggle.isOn = v.vars.limit_angle;
		upper_angle_slider.value = v.vars.upper_angle;
		lower_angle_slider.value = v.vars.lower_angle;
		use_motor_toggle.isOn = v.vars.use_motor;
		motor_torque_slider.value = v.vars.motor_torque;
		timer_slider.value = v.vars.timer;
		motor_speed_slider.value = v.vars.motor_speed;
		limit_range_toggle.isOn = v.vars.limit_range;
		upper_range_slider.value = v.vars.upper_range;
		lower_range_slider.value = v.vars.lower_range;
		use_motor_toggle2.isOn = v.vars.use2_motor;
		motor_force_slider.value = v.vars.motor_force;
		motor_speed_slider2.value = v.vars.motor2_speed;
		input_field.text = v.vars.text;

		//nastavenie velkosti boxu o velkosti sposobe podla vela toho co je zobrazene 
		LeanTween.size (GetComponent<RectTransform> (), new Vector2 (GetComponent<RectTransform> ().rect.width, Mathf.Abs (posun)), 0f);

		// The panel height was just set to Mathf.Abs(posun), for example 225 for a posun of -225.
		// The collider copies the rect size as read here and shifts its centre down by half the
		// rect height, for example -112.5, keeping its x offset.
		GetComponent<BoxCollider2D> ().size = GetComponent<RectTransform> ().rect.size;
		GetComponent<BoxCollider2D> ().offset = new Vector2 (GetComponent<BoxCollider2D> ().offset.x, GetComponent<RectTransform> ().rect.height / (-2f));

		print ("posun..........................." + posun);
		// A posun still at its starting -10 means every ukaz_ flag was false. Pending tweens on
		// the panel, such as the half-second slide from ukaz_cele_properties_menu, are cancelled,
		// and the panel is placed at X 391 at once.
		if (posun == -10) {
			LeanTween.cancel (GetComponent<RectTransform> ());
			LeanTween.moveX (GetComponent<RectTransform> (), 391, 0);
		}
	}

	public void ukaz_cele_properties_menu() {
		// Slides the panel to X 0 over 0.5 seconds. nastav_podla_objektu puts it back at 391 when
		// the selected object shows no controls.
		LeanTween.moveX (GetComponent<RectTransform> (), 0, 0.5f);

		//povedal vyberu ze sa uz nemoze hybat kviku navolba ineho objektu
		obdlznik.GetComponent<obdlznik_selector_skript> ().properties01_ukazane = true;
	}

	//nastavovanie premmenych
	public void collide_changed() {
		// Every handler below starts with this guard, so an edit made with nothing selected writes
		// to no object and leaves the slider labels unchanged.
		if (drag_camera_skript.selected == null) {
			return;
		}
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.collide = collide_toggle.isOn;
	}
	public void static_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.staticc = static_toggle.isOn;
	}
	public void soft_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.soft = soft_toggle.isOn;
	}
	public void density_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		// The (int) cast truncates toward zero before storing, so 3.8 stores and shows 3, and -2.7
		// gives -2. The density stays a float but is always whole.
		float x = (int)density_slider.value;
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.density = x;
		density_txt.text = "" + x;
	}
	public void hero_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		// Truncated the same way, then stored as an int in vars.hero.
		float x = (int) hero_slider.value;
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.hero = (int)x;
		hero_txt.text = "" + x;

		//podla vybranu si vybrem spravny obrazok
		typ_skript[] scripty = drag_camera_skript.selected.GetComponentsInChildren<typ_skript> ();
		foreach (typ_skript script in scripty) {
			// The hero value picks a sprite one-based: hero 1 uses obr[0] and hero 3 uses obr[2].
			// Each typ_skript's obr therefore needs at least as many entries as the slider's top
			// value.
			script.GetComponent<SpriteRenderer> ().sprite = script.obr [((int)x) -1];
		}
	}
	public void limit_angle_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.limit_angle = limit_angle_toggle.isOn;
	}
	public void upper_angle_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		float x = (int)upper_angle_slider.value;
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.upper_angle = x;
		upper_angle_txt.text = "" + x;
	}
	public void lower_angle_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		float x = (int)lower_angle_slider.value;
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.lower_angle = x;
		lower_angle_txt.text = "" + x;
	}
	public void use_motor_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.use_motor = use_motor_toggle.isOn;
	}
	public void motor_torque_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		// Torque is whole-number truncated like density, and the label shows the stored value.
		float x = (int)motor_torque_slider.value;
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.motor_torque = x;
		motor_torque_txt.text = "" + x;
	}
	public void timer_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		// Rounded to one decimal: 2.46 becomes 24.6, then 25, then 2.5. Mathf.Round sends exact
		// halves to the even integer, so 2.25 becomes 22.5, then 22, then 2.2.
		float x = Mathf.Round (timer_slider.value *10f)/10f;
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.timer = x;
		timer_txt.text = "" + x;
	}public void motor_speed_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		// This speed belongs to the first motor group, next to use_motor and torque.
		// motor_speed_changed2 handles the second group.
		float x = (int)motor_speed_slider.value;
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.motor_speed = x;
		motor_speed_txt.text = "" + x;
	}
	public void limit_range_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.limit_range = limit_range_toggle.isOn;
	}
	public void upper_range_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		// Rounded to two decimals: 0.456 becomes 45.6, then 46, then 0.46. The label shows the
		// float's default string, for example "0.46".
		float x = Mathf.Round (upper_range_slider.value*100f)/100f;
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.upper_range = x;
		upper_range_txt.text = "" + x;
	}
	public void lower_range_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		// Rounded the same way as the upper range. Nothing here compares the two limits with each
		// other.
		float x = Mathf.Round (lower_range_slider.value *100f)/100f;
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.lower_range = x;
		lower_range_txt.text = "" + x;
	}
	public void use_motor_changed2() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		// Writes use2_motor, which goes with motor_force and motor2_speed rather than with the
		// first motor toggle.
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.use2_motor = use_motor_toggle2.isOn;
	}
	public void motor_force_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		// Force is whole-number truncated, for example 12.9 stores 12.
		float x = (int)motor_force_slider.value;
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.motor_force = x;
		motor_force_txt.text = "" + x;
	}
	public void motor_speed_changed2() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		float x = (int)motor_speed_slider2.value;
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.motor2_speed = x;
		motor_speed_txt2.text = "" + x;
	}
	public void input_field_changed() {
		if (drag_camera_skript.selected == null) {
			return;
		}
		// The text is stored unchanged, including an empty string, with no trimming or length
		// check.
		string x = input_field.text;
		drag_camera_skript.selected.GetComponent<vlastnosti_obj> 
			().vars.text = x;

		//ak je vybrany text tak mu hned aj prepises text
		if (drag_camera_skript.selected.transform.Find ("input_txt") != null) {
			drag_camera_skript.selected.transform.Find ("input_txt").GetComponent<TextMeshPro>().text = x;
		}
	}
}
