using System.IO;
using UnityEngine;
using Xunit;

// The atlas builder and the 2D Toolkit helper components.
public class PluginTests
{
	static void WritePng(string name, int width, int height)
	{
		// Width and height go big-endian into bytes 16 to 23, so a width of 120 gives 0, 0, 0,
		// 120.
		byte[] png = new byte[33];
		new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82 }.CopyTo(png, 0);
		png[16] = (byte)(width >> 24); png[17] = (byte)(width >> 16); png[18] = (byte)(width >> 8); png[19] = (byte)width;
		png[20] = (byte)(height >> 24); png[21] = (byte)(height >> 16); png[22] = (byte)(height >> 8); png[23] = (byte)height;
		string dir = Path.Combine(Resources.Folder, "TestAtlas");
		Directory.CreateDirectory(dir);
		File.WriteAllBytes(Path.Combine(dir, name + ".png"), png);
	}

	[Fact]
	public void CreateAtlasPacksTexturesAndReplacesThePreviousAtlas()
	{
		Engine.Reset();
		WritePng("wide", 120, 40);
		WritePng("tall", 30, 90);
		UIAtlas first = NGUICreateAtlas.createAtlas(new[] { "wide", "tall" }, "TestAtlas/", 256, 256);
		Assert.Equal(2, first.spriteList.Count);
		UISpriteData wide = first.spriteList[0], tall = first.spriteList[1];
		Assert.Equal(new[] { "wide", "tall" }, new[] { wide.name, tall.name });
		Assert.Equal(new[] { 120, 40, 30, 90 }, new[] { wide.width, wide.height, tall.width, tall.height });
		foreach (UISpriteData s in first.spriteList)
			Assert.True(s.x >= 0 && s.y >= 0 && s.x + s.width <= 256 && s.y + s.height <= 256);
		// The two rects must be apart on at least one axis, so the packed sprites don't overlap.
		Assert.True(wide.x + wide.width <= tall.x || tall.x + tall.width <= wide.x
			|| wide.y + wide.height <= tall.y || tall.y + tall.height <= wide.y);

		UIAtlas second = NGUICreateAtlas.createAtlas(new[] { "tall" }, "TestAtlas/", 256, 256);
		// Destroy takes effect at the end of the frame, so one frame passes before the first atlas
		// can read as null.
		Player.Frames(1);
		Assert.True(first.gameObject == null);
		Assert.False(second.gameObject == null);
	}

	[Fact]
	public void IntegrationAnimationsPushIndexAndColourEachFrame()
	{
		Engine.Reset();
		GameObject go = new GameObject("Animated");
		tk2dSpriteCollectionData collection = go.AddComponent<tk2dSpriteCollectionData>();
		collection.spriteNames = new[] { "idle", "walk" };
		tk2dSpriteIntegrationAnimation sprite = go.AddComponent<tk2dSpriteIntegrationAnimation>();
		tk2dTextIntegrationAnimation text = go.AddComponent<tk2dTextIntegrationAnimation>();
		sprite.spriteCollectionData = new[] { collection };
		sprite.collectionAndSpriteIndex = new Vector2(0, 1);
		sprite.spriteColor = Color.red;
		text.textColor = Color.green;
		Player.Frames(1);
		Assert.Equal("sprite walk", go.GetComponent<tk2dSprite>().ScreenText);
		Assert.Equal(Color.red, go.GetComponent<tk2dSprite>().color);
		Assert.Equal(Color.green, go.GetComponent<tk2dTextMesh>().color);

		// Collection 3 does not exist, so the sprite must keep showing walk.
		sprite.collectionAndSpriteIndex = new Vector2(3, 0);
		Player.Frames(1);
		Assert.Equal("sprite walk", go.GetComponent<tk2dSprite>().ScreenText);
	}

	[Fact]
	public void AnchorCameraBindsTheMainCameraOnStart()
	{
		Engine.Reset();
		Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
		GameObject anchor = new GameObject("Anchor");
		anchor.AddComponent<tk2dCameraAnchor>();
		anchor.AddComponent<AnchorCamera>();
		// One frame runs Start, which is where the main camera is bound.
		Player.Frames(1);
		Assert.Same(cam, anchor.GetComponent<tk2dCameraAnchor>().AnchorCamera);
	}
}
