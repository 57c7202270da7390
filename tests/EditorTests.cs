// The level editor, played through the example's scene `editor` and loop, and the rules it rests on.
// Screen pixels (camera at 0,0, size 8, 67.5 px a unit): box01 (960,540), hero (555,540), joint01 (1162,675),
// joint02 (1162,405), text01 (757,742); nothing at (1500,900).
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each test starts the editor scene afresh and drives it only through Do commands (mouse,
	/// touch, trigger, set, send, run), then reads the scene back. World (x, y) is at screen (960 +
	/// 67.5x, 540 + 67.5y), so (879, 621) is world (-1.2, 1.2) and (1095, 675) is world (2, 2).
	/// </summary>
	public class EditorTests : Play
	{
		/// <summary>
		/// Prefix for messages to the camera object, whose drag_camera_skript takes the mode button
		/// handlers such as multiple_btn_click and normal_btn_click.
		/// </summary>
		const string Cam = "send \"Main Camera\" ";
		/// <summary>
		/// The parent tells an object's state: transformator while a press holds it, obdlznik2 once
		/// it is framed as the selection, and editacia when it is released.
		/// </summary>
		static string Parent(string name) { return Find(name).transform.parent.name; }
		/// <summary>
		/// Alpha 0.7 marks a picked object and 1 a released one.
		/// </summary>
		static float Alpha(string path) { return Get<SpriteRenderer>(path).color.a; }
		/// <summary>
		/// The properties panel's x is 268 when it is out and 391 when it has slid away.
		/// </summary>
		static float PanelX { get { return ((RectTransform)Find("Canvas/properties01").transform).anchoredPosition.x; } }
		static vars Vars(string path) { return Get<vlastnosti_obj>(path).vars; }
		/// <summary>
		/// Rounded to whole degrees so float noise in eulerAngles cannot break the equality checks.
		/// eulerAngles reads 0..360, so -45 reads 315.
		/// </summary>
		static float Z(string path) { return Mathf.Round(Find(path).transform.rotation.eulerAngles.z); }
		/// <summary>
		/// Fails the test at once when no handler takes the click.
		/// </summary>
		static void Click(string path) { Assert.True(PointerEvents.Send(Find(path), "click")); }
		/// <summary>
		/// Tolerance 0.01 units, under one pixel at 67.5 px a unit.
		/// </summary>
		static void Near(Vector3 want, Vector3 got) { Assert.True((want - got).magnitude < 0.01f, "want " + want + " got " + got); }

		/// <summary>
		/// The 0.1 s run lets the scene's start-up code finish before the first command.
		/// </summary>
		void Editor() { Start("editor"); Do("run 0.1"); }
		/// <summary>
		/// Down and up at one point with no run in between, so it is a tap and not a drag.
		/// </summary>
		void Press(float x, float y) { Do("mouse " + x + " " + y + " down", "mouse " + x + " " + y + " up"); }
		// multiple mode: the rectangle dragged over the screen while it touches these objects, then released
		void Frame(params string[] names)
		{
			// The drag from (500, 800) to (1300, 300) spans world x -6.8..5 and y -3.6..3.9.
			// Contacts with the rectangle are raised by hand, one trigger enter per object, and
			// the run after the release lets the framing settle.
			Do(Cam + "multiple_btn_click", "mouse 500 800 down", "mouse 1300 300 drag");
			foreach (var n in names) Do("trigger obdlznik " + n + " enter");
			Do("mouse 1300 300 up", "run 0.1");
		}

		[Fact]
		public void DraggingEmptySpace_PansSoTheGrabbedPointStaysUnderThePointer()
		{
			Editor();
			// The press hits nothing, and the pointer moves (-135, -135) px, which is (-2, -2)
			// units. For the grabbed world point to stay under the pointer, the camera must move
			// (+2, +2) from (0, 0, -10).
			Do("mouse 1500 900 down", "mouse 1365 765 drag", "run 0.1", "mouse 1365 765 up");
			Near(new Vector3(2, 2, -10), Find("Main Camera").transform.position);
			Assert.Empty(Engine.errors);
		}

		[Theory]
		[InlineData("", 100, 1020)]            // Canvas/normal_btn, found through the menu camera
		[InlineData("box01", 1880, 600)]       // the properties panel peeking in for a selection
		public void PressOnAMenuOrButton_DoesNotPan(string select, float x, float y)
		{
			Editor();
			if (select != "") Press(960, 540);
			// The 0.6 s run lets a selected object's panel slide in first. The press then lands on
			// the button or the panel's edge and is dragged well over 200 px, so taking it for
			// empty space would move the camera off (0, 0, -10).
			Do("run 0.6", "mouse " + x + " " + y + " down", "mouse 300 300 drag", "run 0.1", "mouse 300 300 up");
			Near(new Vector3(0, 0, -10), Find("Main Camera").transform.position);
			// The first mys_detektor under obdlznik2 names what is framed: nothing when no object
			// was picked, box01 when it was. The press on a menu must therefore keep the selection
			// as it was.
			Assert.Equal(select, Find("obdlznik2").GetComponentsInChildren<mys_detektor>().Select(m => m.name).FirstOrDefault() ?? "");
		}

		[Fact]
		public void TwoFingers_ZoomOnEveryMoveAndStayBetween2And15()
		{
			Editor();
			var cam = Get<Camera>("Main Camera");
			var sizes = new float[4];
			// Finger 0 at 900 and finger 1 at 1000 are 100 px apart; moving finger 1 to 1010 makes
			// the gap 110.
			Do("touch 900 540 Began 0", "touch 1000 540 Began 1", "touch 1010 540 Moved 1");
			sizes[0] = cam.orthographicSize;                       // 100 px apart to 110: 8 - 10 * 0.25
			// Now 120 px apart, another 10 px: 5.5 - 10 × 0.25 = 3.
			Do("touch 1020 540 Moved 1");
			sizes[1] = cam.orthographicSize;                       // the next move zooms again
			// Now 900 px apart, 780 more: 3 - 195 would be below the floor and is held at 2.
			Do("touch 1800 540 Moved 1");
			sizes[2] = cam.orthographicSize;
			// Now 10 px apart, 890 less: 2 + 222.5 would be past the ceiling and is held at 15.
			Do("touch 910 540 Moved 1");
			sizes[3] = cam.orthographicSize;
			Assert.Equal(new[] { 5.5f, 3f, 2f, 15f }, sizes);
			// Both fingers end before a single-pointer drag moves 100 px left from an empty point.
			Do("touch 900 540 Ended 0", "touch 910 540 Ended 1", "run 0.1", "mouse 1500 900 down", "mouse 1400 900 drag", "mouse 1400 900 up");
			Assert.True(Find("Main Camera").transform.position.x > 0);  // one finger pans again once the pinch is over
		}

		[Fact]
		public void PressMarksAnObject_ReleaseFramesItWithHandlesButtonsAndProperties_EmptyPressReleases()
		{
			Editor();
			// The press alone only picks box01: it goes under transformator, fades to 0.7 and is
			// drawn in front with sorting order 1. Framing waits for the release.
			Do("mouse 960 540 down");
			Assert.Equal("transformator", Parent("box01"));
			Assert.Equal(0.7f, Alpha("box01"), 3);
			Assert.Equal(1, Get<SpriteRenderer>("box01").sortingOrder);
			// The 0.6 s run lets the panel finish sliding before its x is read.
			Do("mouse 960 540 up", "run 0.6");
			Assert.Equal("obdlznik2", Parent("box01"));
			Near(Vector3.zero, Find("obdlznik").transform.position);
			Near(Vector3.one * 3.12f, Find("obdlznik").transform.lossyScale);
			Assert.True(Get<SpriteRenderer>("obdlznik2/ikona_move").enabled);
			// The six handles hang under ikona_move, so each must be both active and drawn.
			foreach (var h in new[] { "ikona_rotate", "ikona_mirror", "ikona_copy", "ikona_delete", "ikona_right", "ikona_left" })
				Assert.True(On("obdlznik2/ikona_move/" + h) && Get<SpriteRenderer>(h).enabled, h);
			Assert.True(On("Canvas/copy_btn") && On("Canvas/delete_btn"));
			Assert.Equal(268f, PanelX, 1);
			Assert.Same(Find("box01"), drag_camera_skript.selected);

			Press(555, 540);                                      // another object: box01 is released, hero framed alone
			Do("run 0.1");
			Assert.Equal("editacia", Parent("box01"));
			Assert.Equal("obdlznik2", Parent("hero"));
			Assert.False(On("ikona_right"));                       // hero may not be scaled

			// (1500, 900) is world (8, 5.3), where nothing stands, so the press releases the
			// selection.
			Press(1500, 900);
			Do("run 0.6");
			Assert.Equal("editacia", Parent("hero"));
			Assert.Equal(1f, Alpha("hero"), 3);
			Assert.False(On("Canvas/copy_btn") || On("ikona_copy") || On("ikona_delete"));
			Assert.Equal(391f, PanelX, 1);
			Assert.Null(drag_camera_skript.selected);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void MultipleMode_RectangleMarksWhatItTouches_ReleaseFramesThemOnTheGrid_NormalReleases()
		{
			Editor();
			Do(Cam + "multiple_btn_click", "mouse 500 800 down", "mouse 1100 300 drag");
			// The drag to (1100, 300) covers 600 × 500 px, centred at (800, 550): 160 px left of
			// and 10 px above the screen centre. The rectangle's scale is its size in units times
			// 3.12, the same factor as the single-object frame.
			Near(new Vector3(-160 / 67.5f, 10 / 67.5f, 0), Find("obdlznik").transform.position);
			Near(new Vector3(600, 500, 67.5f) * 3.12f / 67.5f, Find("obdlznik").transform.localScale);
			// hero enters and leaves before the release, so it ends unmarked at alpha 1 in
			// editacia, while joint01 is marked like box01.
			Do("trigger obdlznik box01 enter", "trigger obdlznik joint01 enter", "trigger obdlznik hero enter", "trigger obdlznik hero exit", "run 0.1");
			Assert.Equal("editacia", Parent("hero"));
			Assert.Equal(1f, Alpha("hero"), 3);
			Assert.Equal(0.7f, Alpha("joint01"), 3);
			// Releasing frames only the objects still touched and turns multiple mode off.
			Do("mouse 1100 300 up", "run 0.1");
			Assert.Equal("obdlznik2", Parent("box01"));
			Assert.Equal("obdlznik2", Parent("joint01"));
			// box01 and joint01 span x -0.5..3.25 and y -0.5..2.25: centre (1.375, 0.875), the move handle snaps to (2, 0)
			Near(new Vector3(2, 0, -2), Find("obdlznik2/ikona_move").transform.position);
			// With two objects framed, the group button is offered.
			Assert.True(On("Canvas/group_btn"));
			Assert.False(Get<drag_camera_skript>("Main Camera").multiple);
			// Going back to normal mode releases every framed object.
			Do(Cam + "normal_btn_click");
			Assert.Equal("editacia", Parent("box01"));
			Assert.Equal("editacia", Parent("joint01"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void CopyHandle_DuplicatesWithNewIds2UnitsUpRight_AndKeepsTheCopiesSelected()
		{
			Editor();
			Press(960, 540);
			Press(879, 621);                                       // ikona_copy
			Do("run 0.5");
			// The copy keeps the name box01, so the two are told apart by parent. The copy stays
			// framed in obdlznik2, 2 units right and up, with id 6. The original goes back to
			// editacia at (0, 0) with its id 2.
			var boxes = Object.FindObjectsOfType(typeof(vlastnosti_obj)).Cast<vlastnosti_obj>().Where(v => v.name == "box01").ToList();
			Assert.Equal(2, boxes.Count);
			var copy = boxes.Single(b => b.transform.parent.name == "obdlznik2");
			Near(new Vector3(2, 2, 0), copy.transform.position);
			Assert.Equal(6, copy.vars.id);
			Assert.Equal(2, Vars("editacia/box01").id);
			Near(Vector3.zero, Find("editacia/box01").transform.position);
			Assert.Equal(0.7f, copy.GetComponent<SpriteRenderer>().color.a, 3);
			Assert.Same(copy.gameObject, drag_camera_skript.selected);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void DeleteHandle_RemovesTheSelection()
		{
			Editor();
			Press(960, 540);
			// 81 px right of and above box01's centre.
			Press(1041, 621);                                      // ikona_delete
			Do("run 0.1");
			Assert.Null(Find("box01"));
			Assert.False(On("Canvas/delete_btn"));
			Assert.Empty(Engine.errors);
		}

		[Theory]
		[InlineData("copy_btn", "some objects can not be copied")]
		[InlineData("delete_btn", "some object can not be deleted")]
		public void TheHeroIsNeitherCopiedNorDeleted(string button, string message)
		{
			Editor();
			Press(555, 540);
			// Both buttons refuse while the hero is selected. Exactly one hero remains, it is
			// released to editacia, and the message shows under info_load, which is gone 2.5 s
			// after the click.
			Click("Canvas/" + button);
			Do("run 0.5");
			Assert.Single(Object.FindObjectsOfType(typeof(vlastnosti_obj)).Cast<vlastnosti_obj>(), v => v.name == "hero");
			Assert.Equal("editacia", Parent("hero"));
			Assert.Equal(message, Get<Text>("info_txt").text);
			Assert.True(On("info_load"));
			Do("run 2");
			Assert.False(On("info_load"));
		}

		[Fact]
		public void RotateHandle_TurnsIn5DegreeSteps_AndALaterPressGoesOnFromTheAngle()
		{
			Editor();
			Press(960, 540);
			Do("mouse 993 573 down", "mouse 960 740 drag", "mouse 960 740 up", "run 0.1");   // 45° to 90° around box01
			// The pointer's angle about the object is taken at the press and at the drag. (33, 33)
			// px is 45° and (0, 200) px is 90°, so the turn is +45, kept in 5° steps.
			Assert.Equal(45f, Z("box01"));
			Do("mouse 960 587 down", "mouse 760 540 drag", "mouse 760 540 up", "run 0.1");   // the handle now at 90°, dragged to 180°
			// The second press, 47 px straight up, is at 90°, and the drag to (-200, 0) is at
			// 180°. The turns add up: 45 + 90 = 135.
			Assert.Equal(135f, Z("box01"));
			Assert.Equal("obdlznik2", Parent("box01"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void RotateHandle_OverTheObjectUnderIt_StillTurnsTheSelection()
		{
			Editor();
			Press(960, 540);
			Press(879, 621);                                       // ikona_copy: the copy at (2, 2) is selected, its rotate handle on its corner
			Do("run 0.5", "mouse 1128 708 down", "mouse 1075 875 drag", "mouse 1075 875 up", "run 0.1");   // 45° to 95.7°
			// The press is (33, 33) px from the copy's centre, 45°, and the drag is at (-20, 200),
			// 95.7°. That is a turn of 50.7, which the 5° steps make 50. The press point, world
			// (2.49, 2.49), also lies on the copy itself, yet it is taken as the rotate handle.
			Assert.Equal(50f, Z("obdlznik2/box01"));
		}

		[Fact]
		public void AGroupFramedAfterATurnedObject_IsFramedUnturned()
		{
			Editor();
			Frame("joint01", "joint02");
			Click("Canvas/group_btn");
			Press(1500, 900);
			Press(960, 540);
			Do("mouse 993 573 down", "mouse 960 740 drag", "mouse 960 740 up", "run 0.1");   // box01 turned 45°
			Press(1500, 900);
			Press(1162, 675);                                      // joint01 marks its group
			Do("run 0.1");
			// After box01's 45° turn, framing the group must set both the rectangle and the handle
			// holder back to 0.
			Assert.Equal(0f, Z("obdlznik"));
			Assert.Equal(0f, Z("obdlznik2"));
		}

		[Fact]
		public void ANonRotatableObject_StaysUnrotatedWhenItsSelectionTurns()
		{
			Editor();
			Frame("box01", "hero");
			// the rectangle over x -6.5..0.5: the rotate handle at its corner (0.49, 1), turned about the move handle (-4, 0)
			Do("mouse 993 607 down", "mouse 690 877 drag", "mouse 690 877 up", "run 0.1");
			// The press is (4.49, 0.99) units from the move handle, about 12.5°, and the drag is
			// at (0, 4.99), 90°. That is a turn of 77.5, which snaps to 80. hero is turned with
			// the selection's frame, but its own rotation stays at 0.
			Assert.Equal(80f, Z("box01"));
			Assert.Equal(0f, Z("hero"));
		}

		[Fact]
		public void Group_MembersListEachOther_MarkTogether_ButtonsFollow_UngroupClears()
		{
			Editor();
			Frame("box01", "joint01");
			Click("Canvas/group_btn");
			Do("run 0.6");
			foreach (var n in new[] { "box01", "joint01" })
				Assert.Equal(new[] { "box01", "joint01" }, Get<group_skript>(n).objekty.Select(o => o.name).OrderBy(s => s));
			Assert.Equal(Vars("box01").group_number, Vars("joint01").group_number);
			Assert.True(On("Canvas/ungroup_btn") && !On("Canvas/group_btn"));
			// Releasing hides ungroup. Pressing box01 then frames joint01 as well.
			Press(1500, 900);
			Assert.False(On("Canvas/ungroup_btn"));
			Press(960, 540);                                       // marking one marks the whole group
			Assert.Equal("obdlznik2", Parent("joint01"));
			Assert.True(On("Canvas/ungroup_btn"));
			// Ungrouping removes group_skript from both members and sets group_number back to 0.
			Click("Canvas/ungroup_btn");
			Do("run 0.6");
			Assert.Null(Get<group_skript>("box01"));
			Assert.Null(Get<group_skript>("joint01"));
			Assert.Equal(0, Vars("joint01").group_number);
			Assert.True(On("Canvas/group_btn") && !On("Canvas/ungroup_btn"));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void AGroupOfMoreThanFour_IsRefused()
		{
			Editor();
			// Five framed objects, one over the limit of four: the click only shows the message,
			// and no member gets a group_skript.
			Frame("box01", "joint01", "joint02", "text01", "hero");
			Click("Canvas/group_btn");
			Assert.Equal("max 4 items in a group!", Get<Text>("info_txt").text);
			Assert.Empty(Find("obdlznik2").GetComponentsInChildren<group_skript>());
		}

		[Fact]
		public void CopiesOfAGroup_ReferOnlyToEachOther()
		{
			Editor();
			Frame("box01", "joint01");
			Click("Canvas/group_btn");
			Do("run 0.6");
			Click("Canvas/copy_btn");
			Do("run 0.5");
			// The two copies framed in obdlznik2 each list only the two copies and carry the
			// newest group number held in drag_camera_skript.poradove_cislo_group. No group_skript
			// left in editacia lists a copy.
			var copies = Find("obdlznik2").GetComponentsInChildren<group_skript>().ToList();
			Assert.Equal(2, copies.Count);
			foreach (var c in copies)
			{
				Assert.Equal(copies.Select(x => x.gameObject).OrderBy(g => g.name), c.objekty.OrderBy(g => g.name));
				Assert.Equal(drag_camera_skript.poradove_cislo_group, c.GetComponent<vlastnosti_obj>().vars.group_number);
			}
			Assert.All(Find("editacia").GetComponentsInChildren<group_skript>(), g => Assert.DoesNotContain(g.objekty, o => copies.Any(c => c.gameObject == o)));
			Press(1500, 900);
			Press(1095, 675);                                      // the box01 copy at (2, 2) marks its group's other copy
			Assert.Equal(copies.OrderBy(c => c.name), Find("obdlznik2").GetComponentsInChildren<group_skript>().OrderBy(c => c.name));
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void Properties_StackTheAllowedControls_WriteTheVars_AndJointsShowLimitsAndLine()
		{
			Editor();
			Press(1162, 675);                                      // joint01
			Do("run 0.6");
			foreach (var c in new[] { "picker", "collide_toggle", "static_toggle", "limit_angle_toggle", "upper_angle_slider", "lower_angle_slider", "use_motor_toggle", "motor_speed_slider", "motor_torque_slider" })
				Assert.True(On(c), c);
			foreach (var c in new[] { "density_slider", "hero_slider", "soft_toggle", "limit_range_toggle", "motor_force_slider", "timer_slider", "input_field" })
				Assert.False(On(c), c);
			var panel = (RectTransform)Find("Canvas/properties01").transform;
			Assert.Equal(745f, panel.rect.height);                 // -10, picker 200, 4 toggles of 40, 5 sliders of 60, each + 15
			Assert.Equal(745f, Get<BoxCollider2D>("Canvas/properties01").size.y);
			// -225 is -10, minus the picker's 200, minus the 15 gap, so the first toggle starts
			// right under the picker.
			Assert.Equal(-225f, ((RectTransform)Find("collide_toggle").transform).anchoredPosition.y);
			Assert.Equal(45f, Get<Slider>("upper_angle_slider").value);
			// 30.7 is stored and shown as 30, cut to a whole degree rather than rounded. The upper
			// marker turns to 30, and the lower one reads 315, which is -45.
			Do("set upper_angle_slider Slider value 30.7", "run 0.1");
			Assert.Equal(30f, Vars("joint01").upper_angle);
			Assert.Equal("30", Get<Text>("upper_angle_txt").text);
			Assert.True(On("joint01/obr_limit_upper"));
			Assert.Equal(30f, Z("joint01/obr_limit_upper"));
			Assert.Equal(315f, Z("joint01/obr_limit_lower"));
			// The joint's line ends at the body it links, box01 here; clearing limit_angle then
			// hides the markers.
			Near(Find("box01").transform.position, Get<LineRenderer>("joint01").GetPosition(1));
			Do("set limit_angle_toggle Toggle isOn false", "run 0.1");
			Assert.False(Vars("joint01").limit_angle);
			Assert.False(On("joint01/obr_limit_upper"));

			Press(1162, 405);                                      // joint02: its range limits instead, 0.8 × the range
			// 0.456 is stored as 0.46, two decimals. The upper marker sits at 0.8 × 0.46 = 0.368
			// along local y.
			Do("set upper_range_slider Slider value 0.456", "run 0.1");
			Assert.Equal(0.46f, Vars("joint02").upper_range);
			Assert.Equal("0.46", Get<Text>("upper_range_txt").text);
			Near(new Vector3(-0.7f, 0.368f, 0), Find("joint02/obr_limit_upper").transform.localPosition);
			Assert.True(On("limit_range_toggle") && !On("limit_angle_toggle"));
			Assert.Empty(Engine.errors);
		}

		[Theory]
		[InlineData(960, 540, "density_slider", "3.9", "3")]
		[InlineData(960, 540, "timer_slider", "2.37", "2.4")]
		[InlineData(1162, 405, "lower_range_slider", "-1.234", "-1.23")]
		[InlineData(555, 540, "hero_slider", "3", "3")]
		public void Properties_EachSliderStoresItsRoundedValue(float x, float y, string slider, string value, string stored)
		{
			// Each slider keeps its own precision: density 3.9 is stored as 3, timer 2.37 as 2.4,
			// lower range -1.234 as -1.23, and hero 3 as 3. The label under each slider shows the
			// stored value.
			Editor();
			Press(x, y);
			Do("set " + slider + " Slider value " + value);
			// selected is the framed object, so its vars are found under obdlznik2.
			var v = Vars("obdlznik2/" + drag_camera_skript.selected.name);
			// Boxed to object so Convert.ToString formats each field by its own type. The
			// invariant culture gives a point as the decimal separator.
			object got = slider == "density_slider" ? v.density : slider == "timer_slider" ? v.timer : slider == "hero_slider" ? v.hero : (object)v.lower_range;
			Assert.Equal(stored, System.Convert.ToString(got, System.Globalization.CultureInfo.InvariantCulture));
			Assert.Equal(stored, Find(slider).GetComponentInChildren<Text>(true).text);
			// hero 3 also switches the body and head sprites to set 3.
			if (slider == "hero_slider")
				Assert.Equal(new[] { "hero3", "hlava3" }, new[] { Get<SpriteRenderer>("hero").sprite.name, Get<SpriteRenderer>("hero/hlava").sprite.name });
		}

		[Fact]
		public void Properties_TextAndPickerWriteIntoTheObject_AndThePanelResizesPerObject()
		{
			Editor();
			Press(757, 742);                                       // text01
			// The text goes both into vars and onto the TextMeshPro label, and the picker's colour
			// onto the sprite.
			Do("set input_field InputField text Hello", "set picker ColorPicker CurrentColor 1,0,0");
			Assert.Equal("Hello", Vars("text01").text);
			Assert.Equal("Hello", Get<TextMeshPro>("text01/input_txt").text);
			Assert.Equal(new Color(1, 0, 0, 1), Get<SpriteRenderer>("text01").color);
			Press(555, 540);                                       // hero: only its slider, panel and collider shrink to it
			Do("run 0.1");
			Assert.Equal(85f, ((RectTransform)Find("Canvas/properties01").transform).rect.height);
			Assert.Equal(85f, Get<BoxCollider2D>("Canvas/properties01").size.y);
			// With all four of box01's show flags off, the panel has no control to hold.
			foreach (var f in new[] { "ukaz_color", "ukaz_collide", "ukaz_static", "ukaz_density" }) Do("set box01 vlastnosti_obj " + f + " false");
			Press(960, 540);                                       // nothing to show: the panel slides away
			Do("run 0.6");
			Assert.Equal(391f, PanelX, 1);
			Assert.Empty(Engine.errors);
		}

		[Fact]
		public void OptionsPauseAndResume_ExitQuits()
		{
			Editor();
			// Opening options pauses with timeScale 0. Closing sets 1.8, not 1, so game time then
			// runs 1.8 times faster than real time.
			Click("Canvas/options_btn");
			Assert.Equal(0f, Time.timeScale);
			Assert.True(On("options_menu"));
			Click("options_menu/close_btn");
			Assert.Equal(1.8f, Time.timeScale);
			Assert.False(On("options_menu"));
			Click("Canvas/options_btn");
			// Exit quits the application.
			Click("options_menu/exit_btn");
			Assert.True(Application.isQuitting);
		}

		[Theory]
		[InlineData("continue_btn", "_menu")]
		[InlineData("restart_btn", "editor")]
		public void ContinueAndRestart_LeaveThroughTheLoadingScene(string button, string scene)
		{
			// Both buttons go through the loading scene _scene_medzi, which is current after 1 s.
			// Within 4 s more they reach their target: continue goes to _menu, and restart loads
			// editor again.
			Editor();
			Click("Canvas/options_btn");
			Do("run 0.5");
			Click("options_menu/" + button);
			Do("run 1");
			Assert.Equal("_scene_medzi", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			Do("run 4");
			Assert.Equal(scene, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		}
	}
}
