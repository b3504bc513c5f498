using System.Linq;
using UnityEngine;
using Xunit;

public class battles : play {
	const string fight = "fight=battle,battleAction";

	/// <summary>The HUD of the scene the battle starts from has run a frame; then the battle scene with this monster.</summary>
	void fightIn(string from, string monster, float str, float def, float hp, float exp, int level) {
		start(from, camera);
		run("wait 0.05");
		battle.monsterName = monster; battle.monsterStr = str; battle.monsterDef = def;
		battle.monsterHP = hp; battle.monsterExp = exp; battle.monsterLevel = level;
		start("battle", camera, "musicContinue", fight);
		run("wait 2");
	}

	/// <summary>Attacks at every turn until the scene changes; returns what the screens showed.</summary>
	System.Collections.Generic.HashSet<string> attackUntilOver() {
		log.Clear();
		var seen = new System.Collections.Generic.HashSet<string>();
		for (int n = 0; n < 40 && !log.Exists(l => l.StartsWith("scene: ")) && !log.Contains("quit"); n++) {
			if (shown("攻击")) click("攻击");
			run("wait 0.25");
			seen.UnionWith(texts);
		}
		return seen;
	}

	[Fact]
	public void a_won_ladder_battle_opens_the_next_stage() {
		town();
		playerConfig.stage = 1;
		start("forest_stage1", camera, "musicContinue", "ladder=forest_stage1");
		run("wait 0.05");
		Assert.True(shown("Stage 1") && shown("达成目标0%"));
		click("Stage 1");
		run("wait 0.5");
		Assert.True(loaded("battle"));
		run("add " + camera, "add " + fight, "wait 2");
		Assert.True(shown("攻击"));
		attackUntilOver();
		Assert.True(loaded("forest_stage1"));
		Assert.Equal(2, playerConfig.stage);
		Assert.Equal(42, i("exp"));
		run("add " + camera, "add ladder=forest_stage1", "wait 0.05");
		Assert.True(shown("Stage 2"));
	}

	[Fact]
	public void damage_turns_and_a_drop_on_a_win() {
		town();
		monsters.id(0);
		UnityEngine.Random.InitState(2);
		battle.dropID1 = monsters.dropID1; battle.dropID2 = monsters.dropID2; battle.dropID3 = monsters.dropID3;
		monsterIcon.id = 0;
		fightIn("forest", "绿水球", 10, 8, 30, 20, 1);
		var b = script<battle>();
		Assert.Equal(b.monsterHpMax, battle.monsterHP);
		float hp = battle.monsterHP, playerHp = b.playerHP;
		click("攻击");
		run("wait 0.2");
		Assert.Equal(hp - b.damage, battle.monsterHP);
		Assert.Equal(1, i("cp"));
		Assert.Equal(new Vector3(2.5f, 0, -1), Engine.Find("player").transform.position);
		run("wait 0.5");
		Assert.True(b.playerHP < playerHp);
		Assert.Equal(b.playerHP, PlayerPrefs.GetFloat("saveHp"));
		var drop = attackUntilOver().Single(t => t.StartsWith("得到"));
		Assert.True(loaded("forest"));
		var m = s("material").Split('#').Take(13).Select(int.Parse).ToArray();
		Assert.Equal("得到" + items.itemName + "1个", drop);
		Assert.Equal(new[] { 2, 1, 0, 3, 4 }.Sum() + 1, m.Sum());
		Assert.Equal(44, i("exp"));
	}

	[Fact]
	public void a_lost_battle_costs_exp() {
		town();
		fightIn("forest", "巨龙", 5000, 500, 5000, 10, 30);
		attackUntilOver();
		Assert.Equal(0, i("exp"));
		Assert.True(Engine.Find("playerAni") == null);
		Assert.True(loaded("forest"));
	}

	[Fact]
	public void a_potion_heals_and_the_monster_strikes_next() {
		town();
		fightIn("forest", "绿水球", 10, 8, 3000, 20, 1);
		var b = script<battle>();
		click("攻击");
		run("wait 1");
		float hurt = b.playerHP;
		click("喝药");
		run("wait 0.05");
		click("小瓶药水3瓶");
		Assert.Equal("2#1#0#2#1#0#", s("drug"));
		Assert.Equal(System.Math.Min(hurt + 50, b.playerHpMax), b.playerHP);
		run("wait 0.3");
		Assert.True(b.playerHP < System.Math.Min(hurt + 50, b.playerHpMax));
	}

	[Fact]
	public void skills_need_their_level_and_cp() {
		town();
		save(("cp", 5));
		fightIn("forest", "绿水球", 10, 8, 3000, 20, 1);
		click("技能");
		run("wait 0.05");
		Assert.True(shown("抵挡(CP: 2):本次战斗提升5点防御（可叠加）"));
		click("奋力一击(CP: 5):造成双倍伤害");
		Assert.Equal(0, i("cp"));
		run("wait 0.2");
		Assert.True(script<battle>().damage > 0);

		save(("level", 2), ("cp", 0));
		fightIn("forest", "绿水球", 10, 8, 3000, 20, 1);
		click("技能");
		run("wait 0.05");
		Assert.True(shown("重击(CP: 1):CP不足，无法使用"), string.Join("|", texts));
		Assert.False(showing("抵挡"));
	}

	[Fact]
	public void fleeing_keeps_the_exp() {
		town();
		fightIn("forest", "绿水球", 10, 8, 3000, 20, 1);
		click("逃走");
		run("wait 0.05");
		Assert.True(shown("逃走中..."));
		Assert.False(shown("攻击") || shown("逃走"));
		run("wait 4.1");
		Assert.True(loaded("forest"));
		Assert.Equal(40, i("exp"));
	}

	[Fact]
	public void a_changed_hp_save_quits() {
		town();
		fightIn("forest", "绿水球", 10, 8, 3000, 20, 1);
		Assert.DoesNotContain("quit", log);
		PlayerPrefs.SetFloat("saveHp", 9999);
		run("wait 0.05");
		Assert.Contains("quit", log);
	}

	[Fact]
	public void presentation_moves_and_flags() {
		town();
		monsterIcon.id = 3;
		start("battle", "icon=monsterIcon", "hero=animaController", "bat=monsterController");
		run("wait 0.05");
		Assert.Equal("3", Engine.Find("icon").GetComponent<SpriteRenderer>().sprite.name);
		Engine.Find("hero").SendMessage("PlayerHit");
		Assert.True(Engine.Find("hero").GetComponent<Animator>().bools["playerAct"]);
		Engine.Find("bat").SendMessage("momsterBeHit");
		Assert.False(Engine.Find("bat").GetComponent<Animator>().bools["momsterBeHit"]);
	}

	[Fact]
	public void forest_areas_lead_to_their_ladders() {
		town();
		start("forest_2", camera, "gate=forestStage");
		run("wait 0.05");
		click("青之森区域1");
		run("wait 1.1");
		Assert.True(loaded("forest_stage1"));
		Assert.Equal(1, playerConfig.stage);

		// The endless forest starts three stages below the record, at stage 1 at the least.
		foreach (var (record, stage) in new[] { (7, 4), (0, 1) }) {
			log.Clear();
			save(("story", 10), ("CBT2", record));
			start("forest_2", camera, "gate=forestStage");
			run("wait 0.05");
			click("无尽森林（封测开放）");
			run("wait 1.1");
			Assert.True(loaded("forest_stage2"));
			Assert.Equal(stage, playerConfig.stage);
		}

		playerConfig.stage = 9;
		start("forest_stage2", camera, "ladder=forest_stage2");
		run("wait 0.05");
		Assert.Equal(9, i("CBT2"));
		Assert.True(shown("你的最高纪录是第9关"));
	}

	[Fact]
	public void the_ladder_boss_and_cbt_bosses() {
		town();
		playerConfig.stage = 10;
		start("forest_stage1", camera, "ladder=forest_stage1");
		run("wait 0.05");
		click("Stage BOSS");
		run("wait 1.1");
		Assert.True(loaded("story13"));

		playerConfig.stage = 2;
		start("cbt", camera, "musicContinue", "boss=cbt");
		run("wait 0.05");
		click("VS nana");
		run("wait 0.5");
		Assert.True(loaded("battle"));
		Assert.Equal("nana", battle.monsterName);
		Assert.Equal("cbt", battle.sences);
		Assert.Equal(3, battle.music);
	}

	[Fact]
	public void stage_buttons_enter_or_clear() {
		town();
		save(("Vit", 0));
		start("stagedemo", camera, "s3=stageClear");
		run("set stageClear.N stage3", "set stageClear.VitCheck true", "wait 0.05", "touch s3", "wait 1.1");
		Assert.False(loaded("stage3"));
		save(("Vit", 1));
		run("wait 0.05", "touch s3", "wait 1.1");
		Assert.True(loaded("stage3"));

		save(("stage", 2));
		start("stage3", camera, "done=stageClear");
		run("set stageClear.N stagedemo", "set stageClear.S 3", "wait 0.05", "touch done");
		Assert.Equal(3, i("stage"));
		Assert.Equal("过关", topUI.tipsName);
		run("touch done", "wait 1.1");
		Assert.True(loaded("stagedemo"));

		save(("stage", 5));
		start("stage3", camera, "done=stageClear");
		run("set stageClear.N stagedemo", "set stageClear.S 3", "wait 0.05", "touch done");
		Assert.Equal(5, i("stage"));
	}

	[Fact]
	public void stage_list_by_the_stage_save() {
		town();
		save(("stage", 7));
		start("stageList", camera, "list=stageList");
		run("wait 0.3");
		Assert.True(shown("森林入口") && shown("森林深处") && !shown("阴森地带"));
		click("森林深处");
		run("wait 0.3");
		Assert.Equal(new[] { "stage 7", "stage 6" }, GUI.drawn.Where(d => d.kind.StartsWith("SelectionGrid")).Select(d => d.text));
		click("stage 6");
		click("进入");
		run("wait 1.1");
		Assert.True(loaded("stage6"));

		// A row picked in a longer list does not carry over to a shorter one.
		log.Clear();
		start("stageList", camera, "list=stageList");
		run("wait 0.3");
		click("森林入口");
		run("wait 0.3");
		click("stage 1");
		click("返回");
		run("wait 0.3");
		click("森林深处");
		run("wait 0.3");
		click("进入");
		run("wait 1.1");
		Assert.True(loaded("stage7"));
	}
}
