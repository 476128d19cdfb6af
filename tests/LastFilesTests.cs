/*
 * Covers the remaining components: the asset bundle manager with its four loaders, the ads wrapper
 * off device, the Tracer overlay and its buttons, two image effects, and the native plugin link.
 * The bundle test prepares the objects the loaders write into and deletes the saved bundles. It
 * then signs in with a record naming each bundle's contents, and signs in again with the default
 * record to show that the saved files load. Each test destroys what it made, and the bundle test
 * resets shared singletons in finally.
 */
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class LastFilesTests
{
	static T Loader<T>(GameObject go, string fileName) where T : BundleLoaderBase
	{
		T loader = go.AddComponent<T>();
		loader.fileName = fileName;
		return loader;
	}

	[Fact]
	public void BundlesFromTheServerChecksAssetAddressLoadInTurnAndLoadAgainFromTheDevice()
	{
		Ui.Scene();
		FieldObject bg = Ui.Child<FieldObject>(Main.GetInstance().gameObject, "bg");
		// bg has to be in bgObjects so the BG bundle's animation lands on it.
		Main.GetInstance().bgObjects = new[] { bg };
		// The saved bundles are deleted, so the first sign-in must download all four.
		foreach (string file in new[] { "BG_A_1.ab", "UI_A_1.ab", "SOUND_A_1.ab", "CHAR_A_1.ab" }) File.Delete(Path.Combine(Application.persistentDataPath, file));
		GameObject talk = new GameObject("tutorial");
		talk.SetActive(false);
		Main.GetInstance().tutorialManager = talk.AddComponent<TutorialManager>();
		GameObject go = new GameObject("AssetBundleManager");
		AssetBundleManager manager = go.AddComponent<AssetBundleManager>();
		manager.loaders = new BundleLoaderBase[] { Loader<TK2DBundleLoader>(go, "BG"), Loader<NGUIBundleLoader>(go, "UI"), Loader<SoundBundleLoader>(go, "SOUND"), Loader<TK2DCharacterBundleLoader>(go, "CHAR") };
		try
		{
			// Each bundle name maps to "AssetType name" for the asset it holds.
			JObject assets = new JObject { ["BG_A_1.ab"] = "tk2dSpriteAnimation sp_back", ["UI_A_1.ab"] = "UIAtlas UIs_language_jpn", ["SOUND_A_1.ab"] = "AudioClip tornado", ["CHAR_A_1.ab"] = "tk2dSpriteAnimation C1" };
			// false holds the sign-in back, so setJapanese can be set before chain.SignIn.
			using (Chain chain = new Chain(record => record["assets"] = assets, false))
			{
				LineManager.instance.setJapanese = true;
				chain.SignIn();
				Scene.RunUntil(() => manager.isLoadComplete);
			}
			Assert.Equal("sp_back", bg.ani.anim.name);
			Assert.Equal("UIs_language_jpn", SceneManager.GetInstance().atlasLangJPN1.name);
			Assert.Equal("tornado", SoundManager.GetInstance().tornado.clip.name);
			// Downloaded bundles are saved to persistentDataPath, which the second load relies on.
			Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "CHAR_A_1.ab")));

			// The default record serves no bundles: the saved ones load.
			bg.ani.anim = null;
			// anim was cleared above, so the assert below proves the saved bundle set it again.
			using (new Chain()) Scene.RunUntil(() => manager.isLoadComplete);
			Assert.True(manager.isCachedAllAssets);
			Assert.Equal("sp_back", bg.ani.anim.name);
		}
		finally
		{
			// These shared singletons are reset even if an assert fails, so later tests start
			// clean.
			LineManager.instance.setJapanese = false;
			Main.GetInstance().tutorialManager = null;
			Object.Destroy(talk);
			Object.Destroy(go);
		}
	}

	[Fact]
	public void OffDeviceTheAdsWrapperReportsFailureAndItsSampleScreenRuns()
	{
		GameObject go = new GameObject("LineAdsSdkSample");
		go.AddComponent<LineAdsSdkSample>();
		Host.Frame();
		Assert.False(LineAdsSdk.debug);

		bool called = false;
		// Off device no callback runs, so called has to stay false through every call below.
		LineAdsSdk.RequestConnect("key", "app", "user", () => called = true);
		Assert.False(LineAdsSdk.ValidOfferwall("pub") || LineAdsSdk.OpenOfferwall("pub") || LineAdsSdk.RequestInstall()
			|| LineAdsSdk.RequestAction("tutorial") || LineAdsSdk.DeleteQueue());
		LASCrossPromotion promotion = new LASCrossPromotion(string.Empty, "pub");
		promotion.OnLoadFinish += p => called = true;
		promotion.OnLoadFail += (p, error) => called = true;
		promotion.Load();
		promotion.Present();
		Host.Frame();
		// The promotion neither becomes ready nor raises its finish or fail event.
		Assert.False(promotion.isReady || called);
		promotion.Clean();
		Object.Destroy(go);
	}

	[Fact]
	public void TheOverlayStaysOnlyWhenUsable()
	{
		Tracer hidden = new GameObject("Tracer").AddComponent<Tracer>();
		Host.Frame();
		// A Tracer that isn't usable removes itself within a frame, and a destroyed Unity object
		// compares false.
		Assert.False(hidden);

		Tracer shown = new GameObject("Tracer").AddComponent<Tracer>();
		// usable is set before the frame, so this Tracer stays.
		shown.usable = true;
		Host.Frame();
		Tracer.Trace("one");
		Tracer.Trace("two");
		// Each Trace appends its message and a newline to the label.
		Assert.Equal("one\ntwo\n", shown.traceLabel.text);
		Object.Destroy(shown.gameObject);
	}

	[Fact]
	public void TheOverlaysButtonsCompleteTheTutorialResetTheSavedDataAndStartARun()
	{
		Ui.Scene();
		using (Chain chain = Ui.SignIn(null))
		{
			Tracer tracer = new GameObject("Tracer").AddComponent<Tracer>();
			tracer.usable = true;
			// Starting from step 0 shows that the skip button moves the saved TUTORIAL_STEP to 1
			// and that reset puts it back to 0.
			PlayerInfo.GetInstance().tutorialStep = 0;
			Ui.Click(tracer.btnSkipTutorial);
			Assert.Equal(1, PlayerPrefs.GetInt("TUTORIAL_STEP"));
			Ui.Click(tracer.btnReset);
			Assert.Equal(0, PlayerPrefs.GetInt("TUTORIAL_STEP"));

			Ui.Click(tracer.btnStart);
			chain.Await("START");
			Assert.Empty(chain.errors);
			Object.Destroy(tracer.gameObject);
		}
	}

	static Material Material(ImageEffectBase effect)
	{
		// material is a non-public property, so it is read through reflection.
		return (Material)typeof(ImageEffectBase).GetProperty("material", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(effect);
	}

	[Fact]
	public void TheImageEffectsSetTheirShaderValuesWhenTheCameraRenders()
	{
		GameObject camera = new GameObject("Camera");
		EdgeDetectEffect edges = camera.AddComponent<EdgeDetectEffect>();
		ColorCorrectionEffect ramp = camera.AddComponent<ColorCorrectionEffect>();
		edges.threshold = 0.5f;
		ramp.textureRamp = new Texture();
		// OnRenderImage is called directly, since no camera renders in the test.
		Host.Call(edges, "OnRenderImage", new RenderTexture(), new RenderTexture());
		Host.Call(ramp, "OnRenderImage", new RenderTexture(), new RenderTexture());
		// The shader value differs from the field: a threshold of 0.5 arrives as 0.25.
		Assert.Equal(0.25f, Material(edges).GetFloat("_Treshold"));
		Assert.Same(ramp.textureRamp, Material(ramp).GetTexture("_RampTex"));
		Object.Destroy(camera);
	}

	[Fact]
	public void TheNativeLinkStartsWithItsObjectAndHoldsNoActivityOffDevice()
	{
		GameObject go = new GameObject(CALDADORUnityBehavior.gGameObjectName);
		go.AddComponent<CALDADORUnityBehavior>();
		// Off device, the plugin controller holds no current activity.
		Assert.Null(CALDADOR.CALDADORPluginController.Instance.mCurrentActivity);
		Object.Destroy(go);
	}
}
