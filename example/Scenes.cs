/*
 * Maps each scene name to a builder that creates that scene's objects and sets their fields. Most
 * builders first call Globals, which creates GameGlobals only if none exists yet, so it appears in
 * whichever scene loads first. Menus adds Globals plus the ads and music objects, and Store adds
 * the store GUI and its billing listener; both are reused by several scenes. The match scene
 * combines Menus, Store and MatchScene.Build in that order.
 */
using UnityEngine;

/// <summary>
/// The scene table: for each scene name, the objects, components and inspector values that the
/// scene holds, built in code. Art is blank placeholders named by what they show.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		PlayerLoop.scenes["splash"] = Splash;
		// The loader builder is inline: Globals, then the LoadStartMenu object.
		PlayerLoop.scenes["loader"] = () => { Globals(); Add<LoadStartMenu>("loader"); };
		PlayerLoop.scenes["StartMenu"] = StartMenu;
		PlayerLoop.scenes["teamselect"] = TeamSelect;
		PlayerLoop.scenes["help"] = Help;
		PlayerLoop.scenes["fullversion"] = FullVersion;
		PlayerLoop.scenes["quickmatchfinished"] = QuickMatchFinished;
		// Store has no Globals call of its own, so it relies on Menus having run first.
		PlayerLoop.scenes["hummerfootball003"] = () => { Menus(); Store(); MatchScene.Build(Skin()); };
		PlayerLoop.scenes["briefing"] = Briefing;
		PlayerLoop.scenes["table"] = Table;
		PlayerLoop.scenes["finals_table"] = FinalsTable;
		PlayerLoop.scenes["groupsfinishedtable"] = GroupsFinishedTable;
		PlayerLoop.scenes["champmatchfinished"] = ChampMatchFinished;
		PlayerLoop.scenes["championshipgamefinished"] = ChampionshipFinished;
	}

	/// <summary>
	/// Creates one new GameObject per call, named after its argument, and returns the requested
	/// component on it.
	/// </summary>
	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Without a width or height the texture is 64 x 64.
	/// </summary>
	public static Texture2D Tex(string name, int width = 64, int height = 64)
	{
		return new Texture2D(width, height) { name = name };
	}

	static GUISkin Skin()
	{
		// Each call returns a new skin, so no two scenes share a skin instance; within the match,
		// Build receives one skin and passes it on.
		return new GUISkin { name = "500Skin2X" };
	}

	/// <summary>GameGlobals comes with the first scene and survives every later load.</summary>
	static void Globals()
	{
		// Because of this lookup, repeated calls from scene builders never create a second
		// GameGlobals while one is found.
		if (Object.FindObjectOfType(typeof(GameGlobals)) != null) return;
		GameGlobals g = Add<GameGlobals>("GameGlobals");
		g.gameName = "wtb14";
		g.clip = new AudioClip { name = "music" };
		g.smallFlagtextures = new Texture[32];
		// Indexes 0 to 31 hold flag_1 to flag_32, each 32 x 22.
		for (int i = 0; i < 32; i++) g.smallFlagtextures[i] = Tex("flag_" + (i + 1), 32, 22);
	}

	static void Menus()
	{
		// Globals runs before the ads and music objects, so GameGlobals is already present when
		// they are added.
		Globals();
		Add<AdsUtil>("AdsUtil");
		Add<GameMusicONOFFScript>("Music");
	}

	static void Splash()
	{
		Globals();
		JalderenAdsUtil ads = Add<JalderenAdsUtil>("JalderenAdsUtil");
		ads.adsOverlayBackImage = Tex("ads_overlay_back");
		Add<NotificationUtil>("NotificationUtil");
	}

	static void StartMenu()
	{
		Menus();
		GameStartMenuScript menu = Add<GameStartMenuScript>("StartMenu");
		menu.guiSkin = Skin();
		menu.backdrop = Tex("startmenu_backdrop", 1024, 512);
		menu.textureSettingsBack = Tex("settings_back");
		menu.disabledTexture = Tex("disabled");
		menu.textureInfoBack = Tex("info_back");
		menu.counterFont = new Font { name = "counter" };
	}

	static void Store()
	{
		StoreGUI store = Add<StoreGUI>("StoreGUI");
		store.storeItemBack = Tex("store_item_back");
		store.succesfullCheckTexture = Tex("check");
		store.lockedTexture = Tex("locked");
		// The billing listener gets no fields set; only the store GUI receives textures.
		Add<NewGoogleIABEventListener>("GoogleIABEventListener");
	}

	static void TeamSelect()
	{
		Menus();
		Store();
		TeamSelectGUI select = Add<TeamSelectGUI>("TeamSelect");
		select.guiSkin = Skin();
		select.beginnersCupTexture = Tex("beginners_cup", 100, 300);
		select.magnetoCupTexture = Tex("magneto_cup", 100, 300);
		select.realCupTexture = Tex("real_cup", 100, 300);
		select.fantasyCupTexture = Tex("fantasy_cup", 100, 300);
	}

	static void Help()
	{
		Globals();
		HelpGUIScript help = Add<HelpGUIScript>("Help");
		help.guiSkin = Skin();
		help.backdrop = Tex("help_backdrop", 490, 330);
	}

	static void FullVersion()
	{
		Globals();
		FullVersionGUIScript full = Add<FullVersionGUIScript>("FullVersion");
		full.guiSkin = Skin();
		full.backdrop = Tex("fullversion_backdrop", 490, 330);
	}

	static void QuickMatchFinished()
	{
		Globals();
		QuickMatchFinishedScript result = Add<QuickMatchFinishedScript>("QuickMatchFinished");
		result.guiSkin = Skin();
		result.backdrop = Tex("result_backdrop", 490, 330);
		result.screenOver = Tex("result_over", 450, 250);
	}

	static void Briefing()
	{
		Globals();
		// The briefing's texture setter gets no car transforms, unlike the one the match scene
		// wires up.
		Add<JeepCarTextureSetter>("JeepCarTextureSetter");
		BriefingGUI briefing = Add<BriefingGUI>("Briefing");
		briefing.guiSkin = Skin();
		briefing.backdrop = Tex("briefing_backdrop", 490, 330);
		briefing.screenOver = Tex("briefing_over", 450, 250);
	}

	static void Table()
	{
		Globals();
		TableGUI table = Add<TableGUI>("Table");
		table.guiSkin = Skin();
		table.backdrop = Tex("table_backdrop", 490, 330);
		table.screenOver = Tex("table_over", 450, 250);
		// Each table or result scene makes its own "eliminated" texture, 150 x 40.
		table.textureEliminated = Tex("eliminated", 150, 40);
	}

	static void FinalsTable()
	{
		Globals();
		FinalsTableGUI table = Add<FinalsTableGUI>("FinalsTable");
		table.guiSkin = Skin();
		table.backdrop = Tex("finals_backdrop", 490, 330);
		table.screenOver = Tex("finals_over", 450, 250);
	}

	static void GroupsFinishedTable()
	{
		Globals();
		GroupsFinishedTableGUI table = Add<GroupsFinishedTableGUI>("GroupsFinishedTable");
		table.guiSkin = Skin();
		table.backdrop = Tex("groups_backdrop", 490, 330);
		table.screenOver = Tex("groups_over", 450, 250);
		table.textureEliminated = Tex("eliminated", 150, 40);
	}

	static void ChampMatchFinished()
	{
		Globals();
		ChampMatchFinishedScript result = Add<ChampMatchFinishedScript>("ChampMatchFinished");
		result.guiSkin = Skin();
		result.backdrop = Tex("champresult_backdrop", 490, 330);
		result.screenOver = Tex("champresult_over", 450, 250);
		result.textureEliminated = Tex("eliminated", 150, 40);
	}

	static void ChampionshipFinished()
	{
		Globals();
		ChampionshipFinishedGame final = Add<ChampionshipFinishedGame>("ChampionshipFinished");
		final.guiSkin = Skin();
		final.backdrop = Tex("final_backdrop", 490, 330);
		final.screenOver = Tex("final_over", 450, 250);
		final.firstPlaceTexture = Tex("first_place", 200, 200);
		final.secondPlaceTexture = Tex("second_place", 200, 200);
		final.thirdPlaceTexture = Tex("third_place", 200, 200);
	}
}
