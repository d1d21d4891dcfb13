/*
 * Covers saved and global state: the JSON file of treasure boxes, mouse and touch input turned
 * into drag events, scene names picked from the selected mission, graphics quality settings, and
 * glyph kerning and trimming. Each test that needs the engine starts with TestScene.New.
 * TestScene.Restart stands in for a relaunch, which is why lists are empty until reloaded.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class SavedDataTests
{
	static string BoxFile => Application.persistentDataPath + "/boxSave.json";

	[Fact]
	public void BoxesAreWrittenToResourcesAndLoadedBack()
	{
		TestScene.New();
		BoxSaveManager.AddBox(new TreasureBox(TreasureBoxType.copperBox, TreasureBoxState.didNotOpen, "100"));
		BoxSaveManager.AddBox(new TreasureBox(TreasureBoxType.copperBox, TreasureBoxState.didNotOpen, "200"));
		Assert.Contains("\"200\"", File.ReadAllText(BoxFile));

		// After the restart the list is empty until LoadTreasureBoxInfo reads the file back, in
		// the order the boxes were added.
		TestScene.Restart();
		Assert.Empty(BoxSaveManager.treasureBoxList);
		BoxSaveManager.LoadTreasureBoxInfo();
		Assert.Equal(new[] { "100", "200" }, BoxSaveManager.treasureBoxList.ConvertAll(b => b.openTime));
		Assert.Equal(TreasureBoxState.didNotOpen, BoxSaveManager.treasureBoxList[1].boxState);
	}

	[Fact]
	public void UpdateAndRemoveRewriteTheFileAndAMissingFileKeepsTheList()
	{
		TestScene.New();
		BoxSaveManager.AddBox(new TreasureBox(TreasureBoxType.copperBox, TreasureBoxState.didNotOpen, "100"));
		BoxSaveManager.AddBox(new TreasureBox(TreasureBoxType.copperBox, TreasureBoxState.didNotOpen, "200"));
		List<TreasureBox> boxes = BoxSaveManager.treasureBoxList;
		boxes[0].openTime = "150";
		BoxSaveManager.UpdateBox(boxes);
		BoxSaveManager.LoadTreasureBoxInfo();
		Assert.Equal(new[] { "150", "200" }, BoxSaveManager.treasureBoxList.ConvertAll(b => b.openTime));

		BoxSaveManager.RemoveBox(0);
		// The list is cleared here so the reload proves RemoveBox rewrote the file, rather than
		// just trimming the list in memory.
		BoxSaveManager.treasureBoxList = new List<TreasureBox>();
		BoxSaveManager.LoadTreasureBoxInfo();
		Assert.Equal("200", Assert.Single(BoxSaveManager.treasureBoxList).openTime);

		// With no file, loading leaves the existing list as it is instead of emptying it.
		File.Delete(BoxFile);
		BoxSaveManager.LoadTreasureBoxInfo();
		Assert.Single(BoxSaveManager.treasureBoxList);
	}

	[Fact]
	public void GeneralTurnsMouseAndTouchesIntoDrags()
	{
		TestScene.New();
		var drags = new List<DragInfo>();
		var ends = new List<Vector2>();
		int downs = 0, ups = 0, touchesHeld = 0;
		Gesture.dragging += drags.Add;
		Gesture.draggingEnd += ends.Add;
		Gesture.onMouse1Down += p => downs++;
		Gesture.onMouse1Up += p => ups++;
		Gesture.onTouch += p => touchesHeld++;
		TestScene.Add<General>();
		TestScene.Play();

		Input.mousePosition = new Vector3(100, 200, 0);
		Input.SetMouseButton(0, true);
		TestScene.Run(0.02f);
		Input.mousePosition = new Vector3(110, 195, 0);
		TestScene.Run(0.02f);
		Input.SetMouseButton(0, false);
		TestScene.Run(0.04f);
		Assert.Equal(1, downs);
		Assert.Equal(1, ups);
		DragInfo drag = Assert.Single(drags);
		// Mouse drags report type 1 and the delta between frames: (110,195) - (100,200) = (10,-5).
		// Drag end reports the last position.
		Assert.Equal((1, new Vector2(10, -5)), (drag.type, drag.delta));
		Assert.Equal(new Vector2(110, 195), Assert.Single(ends));

		// A press and release with no movement adds no drag and no drag end.
		Input.SetMouseButton(0, true);
		TestScene.Run(0.04f);
		Input.SetMouseButton(0, false);
		TestScene.Run(0.02f);
		Assert.Single(drags);
		Assert.Single(ends);

		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(0, 0) } };
		TestScene.Run(0.02f);
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(5, 0) } };
		TestScene.Run(0.02f);
		// The single moved touch gives a type 0 drag of (5,0). A second finger then ends that
		// drag. onTouch fires on each of the three frames with touches.
		Input.touches = new[] { Input.touches[0], Input.touches[0] };
		TestScene.Run(0.02f);
		Assert.Equal((0, new Vector2(5, 0)), (drags[1].type, drags[1].delta));
		Assert.Equal(2, ends.Count);
		Assert.Equal(3, touchesHeld);
	}

	[Fact]
	public void LoadSceneFollowsTheMissionAndQualityTurnsWeatherOff()
	{
		TestScene.New();
		MissionManager missions = TestScene.Add<MissionManager>();
		missions.missions.Add(new Mission { location = Location.Desert, difficultyMode = DifficultyMode.TwoWay, timeOfDay = TimeOfDay.Night });
		missions.missions.Add(new Mission { location = Location.City, timeOfDay = TimeOfDay.Evening });
		TestScene.Play();

		Assert.Equal("gameDesertNight", Globals.GetLoadScene());
		Assert.Equal((Location.Desert, DifficultyMode.TwoWay, TimeOfDay.Night),
			(GameStateManager.location, GameStateManager.difficultyMode, GameStateManager.timeOfDay));
		missions.selectedMissionIndex = 1;
		// Evening missions map to the Day scene, so City plus Evening gives "gameCityDay".
		Assert.Equal("gameCityDay", Globals.GetLoadScene());

		QualitySettings.SetQualityLevel(0);
		Globals.graphicsQuality = GraphicsQuality.High;
		Globals.AdjustGraphicsQuality();
		Assert.True(Globals.showWeatherEffects);
		Assert.Equal((1, 60), (QualitySettings.GetQualityLevel(), Application.targetFrameRate));
		foreach (GraphicsQuality q in new[] { GraphicsQuality.Low, GraphicsQuality.Medium })
		{
			Globals.showWeatherEffects = true;
			Globals.graphicsQuality = q;
			Globals.AdjustGraphicsQuality();
			Assert.False(Globals.showWeatherEffects);
		}
	}

	[Fact]
	public void GlyphKerningAndTrim()
	{
		var glyph = new BMGlyph { x = 2, y = 0, width = 10, height = 10 };
		Assert.Equal(0, glyph.GetKerning(65));
		glyph.SetKerning(65, -2);
		glyph.SetKerning(86, -3);
		glyph.SetKerning(65, 1);
		// Kerning is kept as flat id, value pairs. Setting an existing id replaces its value in
		// place, and an unknown id reads 0.
		Assert.Equal(new List<int> { 65, 1, 86, -3 }, glyph.kerning);
		Assert.Equal((1, -3, 0), (glyph.GetKerning(65), glyph.GetKerning(86), glyph.GetKerning(0)));

		// The glyph spans x 2 to 12. Trimming to 4 to 9 leaves x 4, width 5 and offsetX 2. The y
		// range 0 to 10 lies inside 0 to 20, so it is unchanged. The second trim cuts y to 3 to 8,
		// giving height 5 and offsetY 3.
		glyph.Trim(4, 0, 9, 20);
		Assert.Equal((4, 5, 2, 0, 10), (glyph.x, glyph.width, glyph.offsetX, glyph.y, glyph.height));
		glyph.Trim(0, 3, 20, 8);
		Assert.Equal((4, 5, 3, 5, 3), (glyph.x, glyph.width, glyph.y, glyph.height, glyph.offsetY));
	}
}
