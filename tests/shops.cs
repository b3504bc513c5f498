using System.Linq;
using UnityEngine;
using Xunit;

public class shops : play {
	[Fact]
	public void bank_lends_and_the_next_frame_offers_repayment() {
		save(("money", 1000));
		start("bank", "camera=playerConfig", "bank");
		run("wait 0");
		click("借款5W还款6W,5天期限");
		Assert.Equal(51000, i("money"));
		Assert.Equal(60000, i("loan"));
		Assert.Equal(5, i("loanDay"));
		run("wait 0");
		Assert.True(shown("还款1W"));
	}

	[Fact]
	public void bank_repays_part_or_all_once() {
		save(("money", 75000), ("loan", 60000), ("loanDay", 3));
		start("bank", "camera=playerConfig", "bank");
		run("wait 0");
		Assert.True(shown("你需要还款60000，你还有3天期限，超过期限我们会把你抓去做苦力来还债"));
		click("还款1W");
		run("wait 0");
		Assert.Equal(65000, i("money"));
		Assert.Equal(50000, i("loan"));
		click("还款全部");
		run("wait 0");
		Assert.Equal(15000, i("money"));
		Assert.Equal(0, i("loan"));
		Assert.False(shown("还款全部"));
		Assert.True(shown("借款5W还款6W,5天期限"));

		save(("money", 5000), ("loan", 60000));
		start("bank", "camera=playerConfig", "bank");
		run("wait 0");
		click("还款1W");
		click("还款全部");
		Assert.Equal(5000, i("money"));
		Assert.Equal(60000, i("loan"));
	}

	[Fact]
	public void food_is_bought_and_eaten_three_times_a_day() {
		save(("money", 200), ("Vit", 5), ("daily", "1#1#1"));
		start("bar", "camera=playerConfig", "buyFood");
		run("wait 0");
		click("蛋糕：体力+10  80金");
		run("wait 0");
		click("冰淇淋：体力+20  120金");
		run("wait 0");
		Assert.Equal(0, i("money"));
		Assert.Equal(1, i("foodID_1"));
		Assert.Equal(1, i("foodID_2"));
		click("卡布奇诺：体力+30  230金");
		Assert.Equal(0, i("foodID_3"));

		save(("foodID_1", 4));
		start("bar", "foodUI");
		run("wait 0");
		for (int n = 0; n < 4; n++) { click("蛋糕：" + i("foodID_1") + "个，回复体力10"); run("wait 0"); }
		Assert.Equal(35, i("Vit"));
		Assert.Equal(1, i("foodID_1"));
		Assert.Equal(3, i("foodEat"));
	}

	[Fact]
	public void weapon_shop_appends_and_counts_owned() {
		town();
		start("weaponShop", camera, "weaponShop");
		run("wait 0.05");
		Assert.True(shown("要来点什么？") || shown("购买[你拥有1个]"));
		click("小刀str +20售价2000 z");
		run("wait 0.05");
		Assert.True(shown("购买[你拥有1个]"));
		click("购买[你拥有1个]");
		run("wait 0.05");
		Assert.Equal(6000, i("money"));
		Assert.Equal("1#4#2#2#", s("weapon"));
		Assert.True(shown("购买[你拥有2个]"));

		save(("money", 100));
		start("weaponShop", camera, "weaponShop");
		run("wait 0.05");
		click("购买[你拥有1个]");
		run("wait 0.05");
		Assert.Equal(100, i("money"));
		Assert.Equal("1#4#2#2#", s("weapon"));
		Assert.Contains(script<weaponShop>().GetType().GetField("npcTalk", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(script<weaponShop>()) as string,
			new[] { "你确定你钱带够了？", "有钱才卖你！", "去把钱带够吧，欠钱不卖的", "你没钱了，你还是先去挣点钱吧", "可怜的年轻人，身无分文还买什么武器啊" });
	}

	[Fact]
	public void drug_shop_counts_into_the_potions_slot() {
		town();
		start("drugShop", camera, "drugShop");
		run("wait 0.05");
		click("中瓶体力水vp +20售价180 z");
		run("wait 0.05");
		click("购买[你拥有1个]");
		Assert.Equal("3#1#0#2#2#0#", s("drug"));
		Assert.Equal(7820, i("money"));

		save(("money", 10));
		start("drugShop", camera, "drugShop");
		run("wait 0.05");
		click("购买[你拥有3个]");
		Assert.Equal("3#1#0#2#2#0#", s("drug"));
	}

	[Fact]
	public void furniture_is_bought_once() {
		town();
		start("carpentryShop", camera, "woodShop");
		run("wait 0.05");
		Assert.True(shown("窗帘    售价1990 z"));
		click("购买");
		run("wait 0.05");
		Assert.Equal("0#5001", s("buyWood"));
		Assert.Equal(6010, i("money"));
		Assert.True(shown("窗帘    已购买") && shown("已购买"));
		click("已购买");
		run("wait 0.05");
		Assert.True(shown("家具只能买一次，重复买没用的"));
		Assert.Equal(6010, i("money"));
	}

	[Fact]
	public void sword_and_shield_sprites_sell_on_release() {
		town();
		start("smithy", camera, "sword=buySword", "shield=buyShield", "buyItem");
		run("set buySword.money 3000", "set buySword.ID 3", "set buyShield.money 6000", "set buyShield.ID 4", "wait 0.05");
		Assert.True(shown("10K金币购买武器测试之剑，攻击力+200"));
		run("touch sword");
		Assert.Equal(5000, i("money"));
		Assert.Equal(0, PlayerPrefs.GetInt("weaponID_3", -1));
		Assert.Equal(1, Engine.Find("sword").GetComponent<SpriteRenderer>().color.a);
		run("touch shield");
		Assert.Equal(5000, i("money"));
		Assert.False(PlayerPrefs.HasKey("weaponID_4"));
		run("set buyShield.money 5000", "touch shield");
		Assert.Equal(0, i("money"));
		Assert.Equal(0, PlayerPrefs.GetInt("weaponID_4", -1));
	}

	[Fact]
	public void market_pays_the_rate_its_row_shows_and_keeps_wear_right() {
		town();
		save(("wear", "2#1"), ("gains", "1,0.98#4,1#2,1.03#"));
		start("market", camera, "market");
		run("wait 0.05");
		Assert.True(shown("匕首出售价格 176 z") && shown("小刀 [当前穿戴的]") && shown("盾牌 [当前穿戴的]"));
		click("匕首出售价格 176 z");
		click("出售");
		Assert.Equal(8176, i("money"));
		Assert.Equal("4#2#", s("weapon"));
		Assert.Equal("1#1", s("wear"));
		Assert.Equal("1," + (0.98f - 0.02f) + "#4,1#2,1.03#", s("saveGains"));
		Assert.Equal(s("saveGains"), s("gains"));
	}

	[Fact]
	public void market_refuses_to_sell_what_is_worn() {
		town();
		start("market", camera, "market");
		run("wait 0.05");
		click("出售");
		Assert.DoesNotContain(log, l => l.Contains("Exception"));
		click("匕首 [当前穿戴的]");
		click("出售");
		Assert.Equal(8000, i("money"));
		Assert.Equal("1#4#2#", s("weapon"));
	}

	[Fact]
	public void materials_sell_one_at_a_time_or_held_in_bulk() {
		town();
		start("materialsMarket", camera, "materialsMarket");
		run("wait 0.05");
		click("出售");
		Assert.DoesNotContain(log, l => l.Contains("Exception"));
		Assert.Equal(8000, i("money"));
		click("木材 售价:" + sellOf(1004) + "z 拥有3个");
		click("出售");
		Assert.Equal(8000 + sellOf(1004), i("money"));
		Assert.Equal("2#1#0#2#4#0#0#0#0#0#0#0#0#", s("material"));
		click("当前模式：单个贩卖");
		run("wait 0.05");
		var bulk = GUI.drawn.First(d => d.text == "批量出售").rect;
		run("hold " + (bulk.x + 10) + " " + (bulk.y + 10) + " 0.5");
		Assert.Equal("2#1#0#0#4#0#0#0#0#0#0#0#0#", s("material"));
		Assert.Equal(8000 + 3 * sellOf(1004), i("money"));
	}

	static int sellOf(int id) { items.id(id); return items.sell; }

	[Fact]
	public void rent_is_renewed_for_1000z_or_refused() {
		town();
		start("rentShop", camera, "rentShop");
		run("wait 0.05");
		click("续费7天 1000z");
		Assert.Equal(7000, i("money"));
		Assert.Equal(12, i("rentDay"));

		save(("money", 999));
		start("rentShop", camera, "rentShop");
		run("wait 0.05");
		click("续费7天 1000z");
		run("wait 0.05");
		Assert.Equal(999, i("money"));
		Assert.Equal(12, i("rentDay"));
		Assert.True(shown("你钱不够呢"));
	}

	[Fact]
	public void debt_labour_until_the_debt_is_covered() {
		save(("money", 50), ("loan", 100));
		start("bank", "camera=playerConfig");
		run("wait 0.05");
		start("labour", "camera=playerConfig", "punishGame");
		run("wait 0.05");
		Assert.Equal(0, i("money"));
		Assert.Equal(50, i("loan"));
		for (int n = 0; n < 20 && !loaded("6"); n++) run("hold 45 145 0.2", "click 445 145");
		Assert.True(loaded("6"));
		Assert.Equal(10000, i("money"));
		Assert.Equal(0, i("loan"));

		save(("money", 75000), ("loan", 60000));
		start("bank", "camera=playerConfig");
		run("wait 0.05");
		start("labour", "camera=playerConfig", "punishGame");
		run("wait 0.05");
		Assert.Equal(15000, i("money"));
	}

	[Fact]
	public void crafting_from_recipe_through_the_picker() {
		save(("itemID_1", 25), ("itemID_2", 10));
		start("menu", "categoryUI");
		run("wait 0");
		click("食物");
		Assert.True(loaded("19"));

		start("paper", "fitUI");
		run("wait 0");
		click("图纸1");
		Assert.True(loaded("15"));
		start("craft", "fitItemUI");
		run("wait 0");
		Assert.True(shown("材料1 25/20个"));
		click("选择材料");
		Assert.True(itemUI.itemSelect);
		start("items", "itemUI");
		run("wait 0");
		click("测试材料2：10个");
		Assert.Equal("itemID_2", fitItemUI.itemName);
		Assert.False(itemUI.itemSelect);
		start("craft", "fitItemUI");
		run("wait 0");
		click("测试材料2");
		run("wait 0");
		start("craft", "fitItemUI");
		run("wait 0");
		click("合成");
		Assert.Equal(5, i("itemID_1"));
		Assert.Equal(0, i("itemID_2"));
		Assert.Equal(1, i("weaponID_3"));
		Assert.True(loaded("14"));
		start("craft", "fitItemUI");
		run("wait 0");
		Assert.True(shown("材料不足"));
		Assert.False(shown("合成"));
	}

	[Fact]
	public void test_material_sells_and_gallery_hides_owned_entries() {
		save(("itemID_1", 4), ("money", 100));
		start("sell", "camera=playerConfig", "sellItemUI");
		run("wait 0");
		click("卖出价格 50");
		run("wait 0");
		Assert.Equal(150, i("money"));
		click("全部卖出");
		Assert.Equal(300, i("money"));
		Assert.Equal(0, i("itemID_1"));

		save(("drawID_1", 1));
		start("gallery", "drawPaperUI");
		run("wait 0");
		Assert.False(shown("NO.1 未获得"));
		Assert.True(shown("NO.2 未获得"));
	}

	[Fact]
	public void catalogues_keep_the_last_entry_for_unknown_numbers() {
		items.id(2004);
		Assert.Equal(("小瓶体力水", 10, 50, 3, "vp +"), (items.itemName, items.effect, items.buy, items.itemClass, items.att));
		items.id(9999);
		Assert.Equal("小瓶体力水", items.itemName);
		items.id(12);
		Assert.Equal((0, "str +"), (items.itemClass, items.att));
		task.id(2);
		Assert.Equal((1002, 1, 10, 20, 400), (task.itemID, task.minNum, task.maxNum, task.moneyMin, task.moneyMax));
		monsters.id(1);
		monsters.id(99);
		Assert.Equal("红水珠", monsters.monsterName);

		town();
		start("status", camera, "levelValue");
		run("wait 0.05");
		Assert.True(shown("Lv:5 EXP:40/275"));
	}
}
