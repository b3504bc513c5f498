using System.Linq;
using UnityEngine;
using Xunit;

public class world : play {
	[Fact]
	public void arrow_keys_move_the_hero_from_the_saved_spot() {
		town();
		save(("playerPosX", 1f), ("playerPosY", 2f));
		start("forest", camera, "Player=CharacterMove");
		run("wait 0.05");
		var hero = Engine.Find("Player").transform;
		Assert.Equal(1, hero.position.x, 3);
		Assert.Equal(2, hero.position.y, 3);
		run("key right 0.5");
		Assert.InRange(hero.position.x, 2.9f, 3.1f);
		run("key up 0.25");
		Assert.InRange(hero.position.y, 2.9f, 3.1f);
		Assert.Equal(hero.position.x, CharacterMove.characterPosition.x);

		run("click 900 300", "key right 0.5", "wait 1");
		Assert.InRange(hero.position.x, 4.9f, 5.1f);
	}

	[Fact]
	public void the_touch_stick_moves_the_hero() {
		town();
		start("forest", camera, "Player=CharacterMove");
		run("wait 0.05", "drag 100 300 180 300 1");
		Assert.InRange(Engine.Find("Player").transform.position.x, 1, 4);
	}

	[Fact]
	public void no_road_stops_with_a_tip() {
		town();
		start("forest", camera, "Player=CharacterMove");
		run("wait 0.05", "key right down", "collide Player no_road", "wait 0.05");
		Assert.Equal("不要往前走了", topUI.tipsName);
		Assert.True(shown("不要往前走了"));
		float x = Engine.Find("Player").transform.position.x;
		run("wait 0.5", "key right up");
		Assert.Equal(x, Engine.Find("Player").transform.position.x);
	}

	[Fact]
	public void picking_up_a_material_spends_stamina_and_gives_it() {
		town();
		start("forest", camera, "Player=CharacterMove", "herb=battleStart");
		run("set battleStart.mat true", "set battleStart.id 1005", "set battleStart.id2 1005", "set battleStart.monsterLevel 2");
		run("wait 0.7", "collide herb Player", "collide Player material", "wait 0.05");
		click("拾取");
		run("wait 0.05");
		Assert.Equal(17, i("Vit"));
		Assert.Equal("2#1#0#3#6#0#0#0#0#0#0#0#0#", s("material"));
		Assert.Equal("得到2个普通药草", topUI.tipsTips);
		Assert.Null(Engine.Find("herb"));
		Assert.False(shown("拾取"));
	}

	[Fact]
	public void stage_map_pans_the_camera_with_a_key() {
		town();
		playerConfig.cameraPoint = new Vector3(0, 0, -10);
		start("stage1", "stageUI", "door=move", "chest=item", "keep=save");
		run("set move.target Main Camera", "set move.moveUp true", "set move.moveDistance 5", "set move.useKey true", "wait 0.05");
		run("touch door", "wait 2");
		Assert.Equal(0, Camera.main.transform.position.y);
		run("touch chest", "wait 0.05");
		Assert.True(shown("钥匙数量: 1"));
		run("touch door", "wait 0.1");
		Assert.Equal(0, stageUI.key);
		stageUI.key = 1;
		run("touch door", "wait 3");
		Assert.Equal(5, Camera.main.transform.position.y, 3);
		Assert.Equal(1, stageUI.key);
		run("touch keep");
		Assert.Equal(5, playerConfig.cameraPoint.y, 3);
		start("stage1", "stageUI", "finger=remoteFinger");
		run("wait 0.05");
		Assert.Equal(5, Camera.main.transform.position.y, 3);
		run("click 10 10");
		Assert.Null(Engine.Find("finger"));
	}

	[Fact]
	public void leaving_a_scene_saves_the_spot_or_asks_first() {
		town();
		start("forest", camera, "Player=CharacterMove", "exit=sencesCollCheck");
		run("set sencesCollCheck.sences worldmap", "set sencesCollCheck.pointSet true", "set sencesCollCheck.pointX 7", "wait 0.05");
		run("collide exit Player", "wait 1.1");
		Assert.True(loaded("worldmap"));
		Assert.Equal(7, PlayerPrefs.GetFloat("playerPosX"));

		start("forest", camera, "Player=CharacterMove", "exit=sencesCollCheck");
		run("set sencesCollCheck.dayPlus true", "wait 0.05", "collide exit Player", "wait 0.05");
		Assert.True(shown("要离开吗"));
		click("确定");
		run("wait 1.1");
		Assert.Equal("1#4#13", s("daily"));
		Assert.True(loaded("home"));
	}

	[Fact]
	public void sign_star_tree_and_chance_pieces() {
		town();
		start("forest", camera, "sign=stageTips", "star=star", "tree=tree", "rare=monsterRandom", "common=monsterRandom");
		run("set monsterRandom.random 10000", "wait 0.05");
		Assert.Null(Engine.Find("rare"));
		Assert.NotNull(Engine.Find("common"));
		run("collide sign Player", "wait 0.05");
		click("读取");
		Assert.StartsWith("这个牌子忘记写提示了", topUI.tipsTips);
		run("set stageTips.tips 小心", "collide sign Player", "wait 0.05");
		click("读取");
		Assert.Equal("小心", topUI.tipsTips);
		Assert.True(topUI.tipBoxThen);
		topUI.tipBoxThen = false;

		int id = script<star>().eventId;
		run("collide star Player", "wait 0.05");
		click("收集");
		Assert.Equal(3, i("star"));
		Assert.Equal("0#" + id, s("forest_star"));
		run("wait 0.05");
		Assert.Null(Engine.Find("star"));

		run("touch tree");
		Assert.Equal(17, i("Vit"));
		Assert.NotNull(topUI.tipsTips);
	}

	[Fact]
	public void a_collected_star_stays_gone() {
		town();
		start("forest", "star=star");
		run("wait 0.05");
		save(("forest_star", "0#1"));
		start("forest", "star=star");
		run("wait 0.05");
		Assert.Null(Engine.Find("star"));
	}

	[Fact]
	public void tree_costs_stamina_and_refuses_without_it() {
		town();
		save(("Vit", 0));
		start("forest", "tree=tree");
		run("wait 0.05", "touch tree");
		Assert.Equal("没有体力了", topUI.tipsTips);
		Assert.Equal(0, i("Vit"));
	}

	[Fact]
	public void bought_furniture_shows() {
		save(("buyWood", "0#5002"));
		start("home", "lamp=woodCheck", "stand=woodCheck");
		Engine.Find("lamp").GetComponent<woodCheck>().ID = 5007;
		Engine.Find("stand").GetComponent<woodCheck>().ID = 5002;
		run("wait 0.05");
		Assert.Null(Engine.Find("lamp"));
		Assert.NotNull(Engine.Find("stand"));
	}

	[Fact]
	public void touching_a_monster_while_moving_starts_its_battle() {
		town();
		start("forest", camera, "musicContinue", "Player=CharacterMove", "boar=battleStart");
		run("set battleStart.id 1", "set battleStart.id2 1", "set battleStart.monsterLevel 3", "set battleStart.battleMusic 2", "wait 0.05");
		run("key right down", "collide boar Player", "key right up", "wait 1.1");
		Assert.True(loaded("battle"));
		Assert.Equal(17, i("Vit"));
		Assert.Equal("红水珠", battle.monsterName);
		Assert.Equal(3, battle.monsterLevel);
		Assert.Equal(16, battle.monsterHP);
		Assert.Equal(2, battle.music);
		Assert.Equal("forest", s("sences"));
		Assert.NotNull(musicContinue.clone);
	}

	[Fact]
	public void an_encounter_needs_stamina_and_movement() {
		town();
		start("forest", camera, "musicContinue", "Player=CharacterMove", "boar=battleStart");
		run("wait 0.05", "collide boar Player", "wait 1.1");
		Assert.False(loaded("battle"));

		save(("Vit", 0));
		run("wait 0.05", "key right down", "collide boar Player", "key right up", "wait 1.1");
		Assert.False(loaded("battle"));
		Assert.Equal("体力不足", topUI.tipsName);
	}

	[Fact]
	public void a_beaten_encounter_fades_away_and_stays_gone() {
		town();
		playerConfig.eventId.Add(1);
		playerConfig.eventIdThen = 1;
		start("forest", "boar=battleStart", "wolf=battleStart");
		run("wait 0.3");
		Assert.InRange(Engine.Find("boar").GetComponent<SpriteRenderer>().color.a, 0.01f, 0.99f);
		run("wait 0.5");
		Assert.Null(Engine.Find("boar"));
		Assert.NotNull(Engine.Find("wolf"));
		start("forest", "boar=battleStart");
		run("wait 0.05");
		Assert.Null(Engine.Find("boar"));
	}
}
