// Scene editor (the level editor), laid out as drag_camera_skript, obdlznik_selector_skript, properties01_skript,
// vlastnosti_obj, mys_detektor, copy/delete/rotate_object_skript and save_load look it up:
//   Main Camera        Camera, drag_camera_skript (pans, selects, marks; the buttons' On Click target)
//   menu/menu_camera   the camera of the editor's UI at x 1000: Canvas and Canvas_zakrytie sit in its view,
//                      1 pixel = 0.01 unit, so drag_camera_skript's second raycast finds the UI's 2D colliders
//   editacia           save_load; the editable objects hero, box01, joint01, joint02, text01: vlastnosti_obj,
//                      mys_detektor, BoxCollider, SpriteRenderer, and the ikona_move child by which
//                      odznac_vsetko knows an editable object
//   transformator      the marked objects; obdlznik2 holds the framed selection that the icons act on
//   obdlznik           obdlznik_selector_skript, trigger BoxCollider, LineRenderer, corners roh1-roh4
//   ikony/ikona_move   the shared icons: ikona_rotate, ikona_mirror, ikona_delete, ikona_copy, ikona_right, ikona_left
//   Canvas             the mode, group, copy, delete and options buttons, properties01, options_menu, info_load
//   Canvas_zakrytie/zakrytie, bordel
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

namespace Example
{
	public static partial class Scenes
	{
		static void Editor()
		{
			UnityEngine.Sprite Spr(string name, float w, float h) => UnityEngine.Sprite.Blank(name, new Vector2(w, h));
			RectTransform R(GameObject g) => (RectTransform)g.transform;
			GameObject Icon(string path, float x, float y, bool collider = true)
			{
				var g = Kit.Obj(path).At(x, y);
				g.AddComponent<SpriteRenderer>().sprite = Spr(g.name, 0.6f, 0.6f);
				if (collider) g.AddComponent<CircleCollider2D>().radius = 0.3f;
				return g;
			}

			// ---- cameras
			var cam = Kit.MainCamera(0, 8);        // drag_camera_skript zooms it between 2 and 15
			var drag = cam.AddComponent<drag_camera_skript>();
			Kit.Obj("menu").At(1000, 0);
			Kit.Add<Camera>("menu/menu_camera").orthographicSize = 5.4f;
			Kit.Obj("menu/menu_camera").At(0, 0, -10);

			// ---- the editable objects
			Kit.Obj("editacia", typeof(save_load));
			vlastnosti_obj Editable(string name, int id, float x, float y, float w, float h)
			{
				var g = Kit.Obj("editacia/" + name, typeof(mys_detektor)).At(x, y);
				g.AddComponent<SpriteRenderer>().sprite = Spr(name, w, h);
				g.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);
				var mark = Icon("editacia/" + name + "/ikona_move", 0, 0);
				mark.GetComponent<SpriteRenderer>().enabled = false;
				mark.GetComponent<CircleCollider2D>().enabled = false;
				var v = g.AddComponent<vlastnosti_obj>();
				v.vars = new vars { name = name, id = id };
				return v;
			}
			var hero = Editable("hero", 1, -6, 0, 1, 2);             // copy and delete leave the object named hero alone
			hero.ukaz_color = hero.ukaz_collide = hero.ukaz_static = hero.ukaz_density = false;
			hero.ukaz_hero = true;
			hero.moj_scale_able = hero.moj_rotate_able = hero.moj_copy_able = hero.moj_delete_able = false;
			Kit.Obj("editacia/hero/hlava", typeof(SpriteRenderer)).At(0, 1.3f);
			foreach (var limb in new[] { "hero", "hero/hlava" })     // one sprite per hero type (hero_slider 1-6)
			{
				var typ = Kit.Add<typ_skript>("editacia/" + limb);
				typ.obr = new UnityEngine.Sprite[6];
				for (int i = 0; i < 6; i++) typ.obr[i] = Spr(typ.name + (i + 1), 1, 1);
				typ.GetComponent<SpriteRenderer>().sprite = typ.obr[0];
			}

			var box = Editable("box01", 2, 0, 0, 1, 1);
			var body = box.gameObject.AddComponent<Rigidbody>();      // the joints' connected body
			body.isKinematic = true;
			foreach (var (name, id, y) in new[] { ("joint01", 3, 2f), ("joint02", 4, -2f) })
			{
				var j = Editable(name, id, 3, y, 0.5f, 0.5f);
				j.ukaz_density = false;
				j.connected_body = body;
				j.gameObject.AddComponent<LineRenderer>().positionCount = 2;
				Kit.Add<SpriteRenderer>("editacia/" + name + "/obr_limit_lower").sprite = Spr("limit", 0.1f, 1);
				Kit.Add<SpriteRenderer>("editacia/" + name + "/obr_limit_upper").sprite = Spr("limit", 0.1f, 1);
				bool angle = name == "joint01";
				j.ukaz_limit_angle = j.ukaz_upper_angle = j.ukaz_lower_angle = j.ukaz_use_motor = j.ukaz_motor_speed = j.ukaz_motor_torque = angle;
				j.ukaz_limit_range = j.ukaz_upper_range = j.ukaz_lower_range = j.ukaz_use2_motor = j.ukaz_motor2_speed = j.ukaz_motor_force = !angle;
				if (angle) { j.vars.limit_angle = true; j.vars.lower_angle = -45; j.vars.upper_angle = 45; }
				else j.vars.limit_range = true;
			}
			var text = Editable("text01", 5, -3, 3, 2, 0.6f);
			text.ukaz_collide = text.ukaz_static = text.ukaz_density = false;
			text.ukaz_input_field = true;
			Kit.Add<TextMeshPro>("editacia/text01/input_txt").text = text.vars.text;
			drag_camera_skript.id = 5;                                  // copies take the ids after the last one

			// ---- selection: marked objects, the framed selection, the rectangle and its icons
			Kit.Obj("transformator");
			Kit.Obj("obdlznik2");
			var obd = Kit.Obj("obdlznik").At(-3000, 0);
			obd.AddComponent<SpriteRenderer>().sprite = Spr("obdlznik", 0.32f, 0.32f);   // scaled 3.12 × the selection's size
			obd.GetComponent<SpriteRenderer>().color = new Color32(255, 0, 0, 150);
			var trig = obd.AddComponent<BoxCollider>();
			trig.size = new Vector3(0.32f, 0.32f, 1);
			trig.isTrigger = true;
			obd.AddComponent<Rigidbody>().isKinematic = true;
			var line = obd.AddComponent<LineRenderer>();
			line.useWorldSpace = false;
			line.positionCount = 5;
			for (int i = 0; i < 5; i++)
			{
				var corner = new Vector3(i % 4 < 2 ? 0.16f : -0.16f, i % 4 == 0 || i % 4 == 3 ? 0.16f : -0.16f, 0);
				line.SetPosition(i, corner);
				if (i < 4) Kit.Obj("obdlznik/roh" + (i + 1)).transform.localPosition = corner;   // roh1 top right, clockwise
			}
			obd.AddComponent<obdlznik_selector_skript>();
			drag.obdlznik = obd.transform;

			Icon("ikony/ikona_move", 0, 0);
			Icon("ikony/ikona_move/ikona_rotate", 0, 0).AddComponent<rotate_object_skript>().cislo_rohu = 1;
			Icon("ikony/ikona_move/ikona_mirror", 0, -1.2f);
			var delete = Icon("ikony/ikona_move/ikona_delete", 1.2f, 1.2f).AddComponent<delete_object_skript>();
			var copy = Icon("ikony/ikona_move/ikona_copy", -1.2f, 1.2f).AddComponent<copy_object_skript>();
			Icon("ikony/ikona_move/ikona_right", 1.2f, 0, false);
			Icon("ikony/ikona_move/ikona_left", -1.2f, 0, false);
			Kit.Obj("bordel");

			// ---- Canvas (in menu_camera's view) and its buttons; a button's 2D collider keeps a press on it from deselecting
			foreach (var root in new[] { "Canvas", "Canvas_zakrytie" })
			{
				var c = Kit.UI(root).At(1000, 0);
				c.transform.localScale = new Vector3(0.01f, 0.01f, 1);
				R(c).sizeDelta = new Vector2(1920, 1080);
			}
			GameObject Btn(string path, float x, float y, UnityAction click)
			{
				var g = Kit.UI(path, typeof(Image), typeof(Button)).At(x, y);
				g.AddComponent<BoxCollider2D>().size = R(g).sizeDelta;
				g.GetComponent<Button>().onClick.AddListener(click);
				return g;
			}
			Btn("Canvas/normal_btn", -860, 480, drag.normal_btn_click);
			Btn("Canvas/multiple_btn", -740, 480, drag.multiple_btn_click);
			Btn("Canvas/group_btn", -620, 480, drag.vytvor_group);
			Btn("Canvas/ungroup_btn", -500, 480, drag.znic_group);     // drag_camera_skript puts it where group_btn is
			Btn("Canvas/copy_btn", -860, -480, copy.kopiruj);
			Btn("Canvas/delete_btn", -740, -480, delete.vymaz);
			Btn("Canvas/options_btn", 860, 480, drag.options_menu_prid);

			// properties01: anchored top right, out at x 391, peeking at 268, open at 0; the controls stack down from its top
			var props = Kit.UI("Canvas/properties01", typeof(Image));
			R(props).anchorMin = R(props).anchorMax = R(props).pivot = new Vector2(1, 1);
			R(props).sizeDelta = new Vector2(390, 700);
			R(props).anchoredPosition = new Vector2(391, -110);
			var area = props.AddComponent<BoxCollider2D>();
			area.size = R(props).sizeDelta;
			area.offset = new Vector2(-195, -350);
			var p = props.AddComponent<properties01_skript>();
			GameObject Row(string name, float h)
			{
				var g = Kit.UI("Canvas/properties01/" + name);
				R(g).anchorMin = R(g).anchorMax = R(g).pivot = new Vector2(0.5f, 1);
				R(g).sizeDelta = new Vector2(360, h);
				return g;
			}
			p.picker = Row("picker", 200).AddComponent<ColorPicker>();
			void Tog(string name, UnityAction changed) { Row(name, 40).AddComponent<Toggle>().onValueChanged.AddListener(_ => changed()); }
			void Sld(string name, string label, float min, float max, float value, UnityAction changed)
			{
				var s = Row(name, 60).AddComponent<Slider>();
				s.minValue = min;
				s.maxValue = max;
				s.value = value;
				Kit.AddUI<Text>("Canvas/properties01/" + name + "/" + label).text = "" + value;
				s.onValueChanged.AddListener(_ => changed());
			}
			Tog("collide_toggle", p.collide_changed);
			Tog("static_toggle", p.static_changed);
			Tog("soft_toggle", p.soft_changed);
			Sld("density_slider", "density_txt", 1, 10, 1, p.density_changed);
			Sld("hero_slider", "hero_txt", 1, 6, 1, p.hero_changed);
			Tog("limit_angle_toggle", p.limit_angle_changed);
			Sld("upper_angle_slider", "upper_angle_txt", -180, 180, 180, p.upper_angle_changed);
			Sld("lower_angle_slider", "lower_angle_txt", -180, 180, -180, p.lower_angle_changed);
			Tog("use_motor_toggle", p.use_motor_changed);
			Sld("motor_torque_slider", "motor_torque_txt", 0, 1000, 10, p.motor_torque_changed);
			Sld("timer_slider", "timer_txt", 0, 10, 0, p.timer_changed);
			Sld("motor_speed_slider", "motor_speed_txt", -500, 500, 10, p.motor_speed_changed);
			Tog("limit_range_toggle", p.limit_range_changed);
			Sld("upper_range_slider", "upper_range_txt", 0, 5, 2, p.upper_range_changed);
			Sld("lower_range_slider", "lower_range_txt", -5, 0, -2, p.lower_range_changed);
			Tog("use_motor_toggle2", p.use_motor_changed2);
			Sld("motor_force_slider", "motor_force_txt", 0, 1000, 100, p.motor_force_changed);
			Sld("motor_speed_slider2", "motor_speed_txt2", -500, 500, 10, p.motor_speed_changed2);
			var input = Row("input_field", 60).AddComponent<InputField>();
			input.gameObject.AddComponent<CanvasRenderer>();
			input.text = "text";
			input.onValueChanged.AddListener(_ => p.input_field_changed());

			// options: off screen left until options_menu_prid; the editor's messages; the cover save_load fades in
			Kit.UI("Canvas/options_menu").At(-1600, 0);
			R(Kit.UI("Canvas/options_menu")).sizeDelta = new Vector2(1920, 1080);
			var backdrop = Kit.AddUI<Image>("Canvas/options_menu/options_pozadie");
			backdrop.color = new Color(0, 0, 0, 0.5f);
			R(backdrop.gameObject).anchorMin = Vector2.zero;
			R(backdrop.gameObject).anchorMax = new Vector2(1, 1);
			R(backdrop.gameObject).sizeDelta = Vector2.zero;
			Btn("Canvas/options_menu/continue_btn", 0, 120, drag.continue_btn_click);
			Btn("Canvas/options_menu/restart_btn", 0, 0, drag.restart_btn_click);
			Btn("Canvas/options_menu/exit_btn", 0, -120, drag.exit_click);
			Btn("Canvas/options_menu/close_btn", 450, 300, drag.options_menu_odid);
			Kit.UI("Canvas/info_load", typeof(Image)).At(0, 300).Off();
			Kit.AddUI<Text>("Canvas/info_load/info_txt");
			var cover = Kit.AddUI<Image>("Canvas_zakrytie/zakrytie");
			cover.color = new Color(0, 0, 0, 1);
			R(cover.gameObject).sizeDelta = new Vector2(1920, 1080);
			cover.gameObject.Off();
		}
	}
}
