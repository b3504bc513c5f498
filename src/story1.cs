/*
 * Plays one scripted dialogue scene chosen by the integer PlayerPrefs key "story", then advances
 * that key and moves to another scene. Start picks a background sprite and fills Text with the
 * entries for the current key, and textChange splits the current entry and starts TypeText, which
 * reveals it one character at a time. Update handles clicks: a click while a line types shows it
 * whole, a click after it finishes moves to the next entry, and a click on the last entry runs
 * that key's transition once. Update also starts and fades camera music for certain keys, and
 * OnGUI draws the portrait, name box and text on every GUI event. The counters i and j tie these
 * paths together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class story1 : MonoBehaviour {
	public AudioClip sound;
	private string word, printText;
	/// <summary>
	/// i is the index of the entry on screen, and j counts entries whose typing has finished. While
	/// a line types, j equals i; the j++ at the end of TypeText makes j = i + 1, which Update reads
	/// as ready to advance. Example: both start at 0, j becomes 1 when entry 0 finishes, and a
	/// click then sets i to 1 so typing resumes with i == j.
	/// </summary>
	int i, j;
	public GUISkin talkSkin;
	/// <summary>
	/// Portrait textures picked by speaker name in OnGUI, which reads indices 0 to 6.
	/// </summary>
	public Texture[] character;
	/// <summary>
	/// Delay in seconds between revealed characters; Update resets it to the same 0.1 on each
	/// advance.
	/// </summary>
	float letterPause = 0.10f;
	List<string> Text = new List<string>();
	public GameObject bank;
	/// <summary>
	/// Background sprites picked per story key in Start, which uses indices 0 to 8.
	/// </summary>
	public Sprite[] sprite;
	SpriteRenderer r;
	SpriteRenderer spriteRenderer;
	/// <summary>
	/// Reference resolution. Update divides the current screen size by these values, so a 1920x1080
	/// screen gives a scale of 2.0 on both axes, and every GUI rect and font size doubles.
	/// </summary>
	private float m_fScreenWidth = 960;
	private float m_fScreenHeight = 540;
	private float m_fScaleWidth;
	private float m_fScaleHeight;
	/// <summary>
	/// Current entry split at '#': element 0 is the speaker and element 1 the text. Start fills it
	/// through textChange, so OnGUI has it before drawing.
	/// </summary>
	string[] line;
	/// <summary>
	/// A click during typing sets this so TypeText stops after its current wait. It is cleared when
	/// the next entry starts.
	/// </summary>
	bool doBreak;
	/// <summary>
	/// Lets the end-of-scene switch run only once. Nothing sets it back, so later clicks on the
	/// last entry do nothing.
	/// </summary>
	bool changeSenceChk = true;
	public AudioClip[] music;
	/// <summary>
	/// One-shot trigger for starting or switching a clip in Update, armed when the scene starts. A
	/// block clears it when it fires, and scene 116 sets it again between steps.
	/// </summary>
	bool musicChange = true;
	/// <summary>
	/// Time.time at which the current fade began; each Lerp in Update measures its progress from
	/// here.
	/// </summary>
	private float nextTime;
	
	/// <summary>
	/// Each entry in Text is "speaker#text". An empty speaker (leading '#') is narration: no
	/// portrait and no name box. Every entry needs a '#', because textChange reads line[1].
	/// </summary>
	void Start() {
		// When music is off, the camera source is muted here, and every music block in Update is
		// skipped by its musicClose check, so the source stays silent.
		if (gameConfig.musicClose) {
			Camera.main.GetComponent<AudioSource>().volume = 0f;
		}
		spriteRenderer = bank.GetComponent<Renderer>() as SpriteRenderer;
		// Each block compares the same key with a different value, so at most one of them adds
		// entries. Each block sets the background sprite before adding its lines.
		if (PlayerPrefs.GetInt("story") == -1) {
			spriteRenderer.sprite = sprite[8];
			Text.Add("#库尔,迪亚王国边陲的小镇");
			Text.Add("#常年遭受着魔兽的肆虐");
			Text.Add("#负责对抗魔物的骑士团因为路途遥远也极少光顾此处");
			Text.Add("#于是,居民们开始募集冒险者守护自己的家园");
			Text.Add("#亚布力,这个有着勇者梦的小青年一无反顾的踏上了前往库尔镇的道路");
		}
		if (PlayerPrefs.GetInt("story") == -2) {
			// The music blocks in Update need the trigger true to start a clip.
			musicChange = true;
			spriteRenderer.sprite = sprite[0];
			Text.Add("亚布力#库尔镇！我来了！");
			Text.Add("亚布力#唔,真是个破败的小镇啊...魔物的肆虐这么严重吗");
			Text.Add("亚布力#不过正是给我大展拳脚的好机会啊！");
			Text.Add("亚布力#先去酒馆看看招聘信息好了...");
		}
		// Speaker names here must match the string comparisons in OnGUI exactly. A name that is
		// not listed there still gets its name box but no portrait.
		if (PlayerPrefs.GetInt("story") == 1) {
			spriteRenderer.sprite = sprite[1];
			Text.Add("侍应#欢迎光临,请问先生有什么需要的？");
			Text.Add("亚布力#你好,听说这边在发布招募消息,我是来应聘的！");
			Text.Add("侍应#诶？我们店里并不需要新的伙计哦,你去别家试试吧！");
			Text.Add("亚布力#怎么会这样...明明就是这家酒馆发布的招募啊！啊！谁是来应聘伙计的啊！我可是冒险者！来接受委托任务的！");
			Text.Add("侍应#噗,小弟弟,冒险者可不是说着玩的,对付魔物可是很危险的工作哦！");
			Text.Add("亚布力#谁是小弟弟啊！我叫做亚布力！我可是从小就以成为骑士为目标而锻炼的！对付魔物不在话下啦！");
			Text.Add("侍应#可爱的小弟弟~既然你坚持,那么我去通知老板咯,他认可你的话你才有委托可接哦！稍等一会~");
			Text.Add("侍应#这位就是我的老板,嗯,说不定也会成为你的老板哦~");
			Text.Add("中年男人#妮可你先去忙吧,这位小伙子就交给我了！");
			Text.Add("妮可#好吧,老板不要欺负这位小弟弟哦！");
			Text.Add("中年男人#知道啦知道啦！年纪轻轻的不要太啰嗦了！（目光转向亚布力）你就是亚布力对吧？看上去从很远的地方过来啊,辛苦了");
			Text.Add("亚布力#啊,没,并不辛苦！老板你好！");
			Text.Add("中年男人#我还没有同意聘用你呢，叫我郭巴就好了！");
			Text.Add("亚布力#郭...巴老板你好！（名字好奇怪啊,像是某种食物的名字）");
			Text.Add("郭巴#喂,都说了我还没有聘用你呢,不用叫我老板！（暗自嘟囔）觉得我的名字很奇怪吗？我来自遥远东方的国度,所以才会有这种你们觉得奇怪的名字。");
			Text.Add("亚布力#没有觉得奇怪,只是因为很少见而觉得很新鲜！");
			Text.Add("郭巴#切入正题！亚布力你是哪儿的人？有正式学习过武技吗？要知道魔物可不是三拳两脚就能解决的了的！");
			Text.Add("亚布力#我来自王城,很小的时候父母有传授给我武技并且训练过我,我的父母可是骑士团的骑士！对付魔物我可是很有信心的！");
			Text.Add("郭巴#哦？骑士么？（脸色并不好看）不过你这么年轻,你的父母居然会放心让你出门冒险？我可不欢迎离家出走的小孩子！");
			Text.Add("亚布力#不！我的父母在十年前对抗魔族的时候就牺牲了！还有，我可不是什么小孩子！（亚布力一脸愤怒）");
			Text.Add("郭巴#（脸色缓和了许多）抱歉，我尊敬为了保护国家和人民而牺牲的英雄们,不过,亚布力,也就是说这些年来你都没有正式的学习过武技？处于对英雄后代的负责，我想我不能聘用你。");
			Text.Add("亚布力#不要看不起人了！这十年来我可是一直都在刻苦的锻炼自己！我要成为我父母一样伟大的骑士！（涨红了脸）");
			Text.Add("郭巴#好吧好吧,我相信你,我决定暂时先聘用你,不过你要用你的行为和表现来证明我没有看走眼");
			Text.Add("亚布力#谢谢郭巴老板！！！有什么委托任务请放心交给我吧！");
			Text.Add("郭巴#嗯,一般来说,你的任务都是来自于镇里居民的委托,要知道库尔镇常年遭受魔兽肆虐,大家生活工作出行都很不方便,你要帮他们解决问题。");
			Text.Add("亚布力#包在我身上！");
			Text.Add("郭巴#这可要比你想象中危险的多,你要做好小命不保的心理准备。");
			Text.Add("亚布力#没有问题的！我要在这里努力锻炼自己！将来我可是要加入骑士团的！");
			Text.Add("郭巴#骑士团么？呵呵（脸色又难看了起来）。总之,我会开启酒馆的委托功能,以后你可以在酒馆里接受居民的委托任务。刚好,这有个简单的委托任务,先试试你的本事吧。");
			Text.Add("郭巴#妮可,把任务委托单拿过来！");
			Text.Add("妮可#来了！");
			Text.Add("#任务面板上写着”帮助木匠欧克斯收集1份木材”");
			Text.Add("亚布力#很简单的样子啊");
			Text.Add("郭巴#嗯,看来是木匠店的委托啊,木材的话去”青之森”应该能找到,不过森林里的魔物可不少");
			Text.Add("郭巴#看你的了亚布力,顺利完成委托的话,报酬少不了你的");
			Text.Add("亚布力#没有问题！");
		}
		if (PlayerPrefs.GetInt("story") == 2){
			spriteRenderer.sprite = sprite[1];
			Text.Add("亚布力#我回来了,这就是委托所需要的木材吧");
			Text.Add("郭巴#很顺利的完成了啊");
			Text.Add("亚布力#所以说请郭巴老板相信我啊,我可以胜任这份工作的！");
			Text.Add("郭巴#嗯,干的不错。以后你的委托任务只要找妮可查询交付就可以了,妮可,亚布力就交给你了！");
			Text.Add("妮可#嗯,明白了！我会和亚布力小弟弟愉快的合作的~");
			Text.Add("郭巴#想起个问题,亚布力你来这边有地方可以住吗？");
			Text.Add("亚布力#诶！暂时还没有考虑过这个问题...应该是...还没有吧...");
			Text.Add("郭巴#正好,我手上还有一间空房子可以提供给你,不过呢,房租是需要交的哦？");
			Text.Add("亚布力#诶！怎么还要交房租！现在不都流行包食宿吗！");
			Text.Add("郭巴#有压力才有动力啊年轻人,现在房租就是你的压力,有没有感觉到非常有动力？");
			Text.Add("亚布力#（小声）并没有！");
			Text.Add("郭巴#妮可,带亚布力去租金最便宜的那个房间吧,我吃点亏送你10天的房租");
			Text.Add("妮可#亚布力,跟我来,放心,我会说服老板给你打折扣的~");
		}
		if (PlayerPrefs.GetInt("story") == 3) {
			spriteRenderer.sprite = sprite[2];
			Text.Add("#妮可带领亚布力来到了一间小小的阁楼");
			Text.Add("亚布力#唔...这么破旧的房子...还有蜘蛛网...多久没人来过了...这还能住人吗？");
			Text.Add("妮可#这是最便宜的房间啊,最适合你们这些刚开始工作没积蓄的年轻人了,等你有钱了之后就能换更好的房间了嘛~");
			Text.Add("妮可#顺带一提,整个库尔镇的旅店房屋出租业务都被老板垄断了");
			Text.Add("亚布力#……");
			Text.Add("妮可#所以不要有着”找其他人租房子好了”这样的念头哦~");
			Text.Add("亚布力#……");
			Text.Add("亚布力#肯定不会有的！说起来,郭巴老板很有钱啊！");
			Text.Add("妮可#那是当然,他可是库尔镇最有钱的人,在整个王国里也是数一数二的大商人");
			Text.Add("亚布力#这么有钱的人为什么会呆在库尔镇这个又穷又到处是魔兽的危险小地方呢,不理解有钱人的想法...");
			Text.Add("妮可#库尔以前可不是穷苦小镇哦,被魔族毁灭前的时候,库尔可是个大港口,那时候老板就是这座城市里最有钱的人,魔族走之后,也是老板召集了幸存者重建了这座小镇");
			Text.Add("亚布力#没想到郭巴老板这么厉害！");
			Text.Add("妮可#嗯,这都是过去的事啦,不提也罢...以后你的房租我会代收的,老板可是从来不允许拖欠房租的,要记得按时交租哦！");
			Text.Add("亚布力#好严格...放心吧！作为未来的骑士我会遵守信用的！");
			Text.Add("妮可#嗯,那我先回酒馆咯,你整理一下房间就过来吧,应该还有委托等着你...");
			Text.Add("亚布力#知道了...（小声）至少让我休息一下吧...");
		}
		if (PlayerPrefs.GetInt("story") == 4){
			spriteRenderer.sprite = sprite[1];
			Text.Add("妮可#挺快的嘛,房间整理好了？");
			Text.Add("亚布力#整理好了...就是...为什么房间里没有床啊...");
			Text.Add("郭巴#哦,亚布力你来了。刚才你帮木匠店完成了委托,老板说准备送你一份礼物,想来应该是些家具什么的,快去木匠店看看吧。");
			Text.Add("亚布力#嗯！");
		}	
		if (PlayerPrefs.GetInt("story") == 5){
			spriteRenderer.sprite = sprite[3];
			Text.Add("木匠#嗯？外地人,你就是刚才完成我委托的勇者吧？");
			Text.Add("亚布力#诶,勇者嘛...（脸红）嗯,的确是我完成的委托来着...");
			Text.Add("木匠#今天正好有新的订单,因为材料不够而发愁呢,多亏了你的帮忙啊");
			Text.Add("木匠#森林里的魔物那么多,我一个人去收集木材的话多半是回不来了,所以万分感谢！");
			Text.Add("亚布力#这是我的工作来着！应该做的！");
			Text.Add("欧克斯#你叫亚布力对吧？刚刚听郭巴老板讲过了,我是欧克斯,你应该在委托单上看过我的名字来着");
			Text.Add("亚布力#嗯,你好啊欧克斯！");
			Text.Add("欧克斯#听说你一个人从王城过来的,想来也挺辛苦的,顺便就给你准备了份礼物");
			Text.Add("亚布力#诶...也没有那么辛苦啦...而且礼物什么的,真的不好意思！");
			Text.Add("欧克斯#就当是见面礼吧,而且这礼物你肯定是能用的到的~");
			Text.Add("亚布力#是床吗？！");
			Text.Add("欧克斯#很聪明嘛~所以说你肯定很需要");
			Text.Add("亚布力#床的话...的确是需要就是了...但是很不好意思...");
			Text.Add("欧克斯#嘛,没关系啦,以后你还可以来我这定制家具,记得多照顾我的生意,我会打折扣的哦");
			Text.Add("亚布力#好吧,我就不客气的收下了,谢谢你！");
			Text.Add("欧克斯#别这么客气了,以后可能还有很多委托要拜托你哦,加油啊！");
			Text.Add("亚布力#嗯！我就先回酒馆了,好像还有工作在等着我,如果有需要帮忙的话请尽管来找我吧！");
		}
		if (PlayerPrefs.GetInt("story") == 6){
			spriteRenderer.sprite = sprite[1];
			Text.Add("妮可#拿到了什么好东西,这么开心的样子");
			Text.Add("亚布力#只是一张床啦,扛回去还挺费力气的！");
			Text.Add("妮可#一张床就这么开心...真是容易满足啊。亚布力你有带被子么？");
			Text.Add("亚布力#诶...这个也完全没有考虑过...");
			Text.Add("妮可#喏,老板让我给你准备的被子...");
			Text.Add("郭巴#啊哈哈,晚上风大,小心着凉！");
			Text.Add("亚布力#谢谢郭巴老板,您真是好人（抱着被子感动中）");
			Text.Add("郭巴#啊哈哈,这个就当做你的委托报酬好了！");
			Text.Add("亚布力#......");
			Text.Add("#酒馆大门被狠狠的踹开");
			Text.Add("郭巴#哦？柯德尔,什么风把您吹来了,想喝点什么？");
			Text.Add("柯德尔#哼！老头子我来这就只能是喝酒吗？！");
			Text.Add("妮可#啊,抱歉,请问柯德尔先生有什么需要的？");
			Text.Add("柯德尔#我要药草！");
			Text.Add("郭巴#您是要发布药草委托？只要支付相应报酬就能发布委托了,正巧这位年轻人需要工作呢。");
			Text.Add("柯德尔#发布委托是吧！钱我多的是！我现在只需要药草！快给我找来！");
			Text.Add("妮可#嗯,好的,委托已经记录了,亚布力小弟弟一会就拜托你了~");
			Text.Add("亚布力#额...好的...");
			Text.Add("柯德尔#找到药草记得给我送过来！骑士团那帮该死的家伙们,说好的药草又没送过来！");
			Text.Add("妮可#是是是,我会让亚布力给您送过去的~");
			Text.Add("亚布力#嗯...我会给您送过去的...");
			Text.Add("柯德尔#这还差不多！记得要快！我等着做实验！");
			Text.Add("#柯德尔离开了酒馆");
			Text.Add("亚布力#呼,好凶的老爷爷");
			Text.Add("妮可#柯德尔老爷子是隔壁药店的老板,虽然脾气差了点,其实是个好人哦。");
			Text.Add("亚布力#额,我相信你们都是好人！刚才好像听到柯德尔先生跟骑士团有来往？");
			Text.Add("郭巴#嗯,柯德尔是这镇上唯一一个跟骑士团有来往的人,骑士团定期送来一些药草,柯德尔则会给骑士团提供一些药水。不过最近柯德尔似乎跟那些家伙发生了矛盾,早就告诉过他少跟那些家伙来往！");
			Text.Add("亚布力#郭巴老板,听上去你好像对骑士团很不满？");
			Text.Add("妮可#不是他,是我们,准确来说,整个镇子的人对骑士团都很不满！");
			Text.Add("亚布力#诶！为什么会这样！骑士团可是一直在对抗魔物保护人民的啊！为什么你们会不满骑士团呢？！");
			Text.Add("妮可#白痴！骑士团可不是人人都会保护的！尤其是我们这样的边陲小镇,骑士老爷们根本不屑的过来,巴不得我们早日自生自灭减少他们的工作量！");
			Text.Add("亚布力#不对...不应该是这样的！骑士对抗魔族,骑士团光荣又伟大...");
			Text.Add("郭巴#年轻人,讴歌的赞美的自然都是事物美好的一面,然而现实是残酷的,有些东西真实的样子,你不亲眼看到的是无法理解的！");
			Text.Add("亚布力#......");
			Text.Add("郭巴#从前的库尔,可不是现在这个样子...魔族入侵之前,这里曾经是迪亚最大的港口,连接着与东方的贸易,繁华到你不敢想象...");
			Text.Add("郭巴#魔族退却后,我召集了所有的幸存者,重建库尔,妄图恢复她昔日的美丽...而现在...她破败至厮。");
			Text.Add("郭巴#魔族来的时候,骑士团在哪里？魔族离开后,我们重建库尔时,骑士团又在哪里？！十年来魔兽依旧肆虐！骑士团他们究竟在哪？！除了定时来找柯德尔索要药水！我从来没见过这些骑士老爷们靠近库尔一步！");
			Text.Add("妮可#老板...冷静点！");
			Text.Add("郭巴#（理了理领结）抱歉,我失态了");
			Text.Add("亚布力#额...他们做不到的,总有一天我会完成的！迟早我会把库尔的魔物彻底肃清...");
			Text.Add("郭巴#别傻了,年轻人,这种事可不是你一个人能完成的,你只要做好你份内的事就好了。");
			Text.Add("亚布力#我不懂那些大道理和有的没的,我只是想成为一个骑士,保护大家而已,仅此而已...");
			Text.Add("郭巴#亚布力,你的路还长呢,我相信终究有一天你会成为像你父母那样的英雄。不过现在呢,你得去完成委托工作了~");
			Text.Add("亚布力#诶,好的,我这就去！（话题转变的好快）");
			Text.Add("郭巴#哦,对了,告诉你个赚钱的方法,除了在我这做委托任务以外,收集魔物的材料,可以在市场出售,库尔镇虽然不像过去那般繁华,但是对外贸易可是从未中断过啊");
			Text.Add("亚布力#知道了！谢谢郭巴老板！");
		}
		if (PlayerPrefs.GetInt("story") == 9){
			spriteRenderer.sprite = sprite[1];
			Text.Add("亚布力#我回来了");
			Text.Add("妮可#辛苦了，委托完成了吗");
			Text.Add("亚布力#恩，完成的好好的");
			Text.Add("妮可#恩，那么现在也没有什么新的委托了，就告一段落吧");
			// Duplicate entries remain separate items, so each one needs its own click.
			Text.Add("#当前剧情就写这么多了");
			Text.Add("#当前剧情就写这么多了");
			Text.Add("#因为很重要所以说了两遍");
			Text.Add("#因为很重要所以说了两遍");
		}
		//ボスを見つける
		if (PlayerPrefs.GetInt("story") == 10){
			spriteRenderer.sprite = sprite[6];
			Text.Add("#亚布力发现了大型的怪物");
			Text.Add("亚布力#哇哦，前方有好大的一只鸟");
			Text.Add("亚布力#总觉得会竖着进去横着出来啊");
			Text.Add("亚布力#不打败它就不能继续前进了吧，不管了");
		}
		if(PlayerPrefs.GetInt("story") == 11){
			spriteRenderer.sprite = sprite[7];
			Text.Add("#亚布力来到了一片沼泽地");
			Text.Add("亚布力#哦，好像到了新地方了");
			Text.Add("亚布力#这里有个提示");
			Text.Add("亚布力#“前方有些地方可能会出现潜伏的路障，注意安全”");
			Text.Add("亚布力#总觉得我是不是应该走正路的才对啊QuQ，算了继续走吧");
		}
		if (PlayerPrefs.GetInt("story") == 12){
			spriteRenderer.sprite = sprite[4];
			Text.Add("#亚布力再次发现了大型的怪物");
			Text.Add("亚布力#哇哦，前方有个变异的红色怪");
			Text.Add("亚布力#总觉得又会竖着进去横着出来啊");
			Text.Add("亚布力#不打败它就不能继续前进了吧，不管了");
		}
		if(PlayerPrefs.GetInt("story") == 13){
			spriteRenderer.sprite = sprite[5];
			Text.Add("#亚布力穿过森林来到了个超级繁华的城市，兰蒂城");
			Text.Add("#然后他根据地图上写的位置找到了目的地，但是并没有找到人");
			Text.Add("#总之管家说，女孩去了盘古山，一个可以采药的地方");
			Text.Add("#然后亚布力就去了盘古山");
			Text.Add("#然后经过各种各样的剧情，亚布力和女孩一起去了盘古山的一个山洞采集物品");
			Text.Add("#反正一句话，迷宫3开启了");
			
		}
		if(PlayerPrefs.GetInt("story") == 14){
			spriteRenderer.sprite = sprite[4];
			Text.Add("#迷宫里找到了想要的东西，然后交流了一阵准备出去");
			Text.Add("#剧情先懒得写了");
			Text.Add("#接下来做的是回到入口");
		}
		if(PlayerPrefs.GetInt("story") == 15){
			spriteRenderer.sprite = sprite[4];
			Text.Add("#继续各种各样的对话");
			Text.Add("#然后开启新的迷宫，最终迷宫");
		}
		// Shows the first line. A story value with no block here gets one empty narration line, so
		// a click still reaches its end.
		if (Text.Count == 0) Text.Add("#");
		// textChange reads Text[i] with i still 0, so this starts typing the first entry. For the
		// lone "#" entry the text is empty, so TypeText completes without yielding and j becomes 1
		// right here. The first click then finds i != j and goes straight to the switch in Update.
		textChange();
	}
	/// <summary>
	/// Redrawn every GUI event from line, the current entry split into speaker and text. Portraits
	/// are chosen by exact speaker name, and several names can share one portrait.
	/// </summary>
	void OnGUI(){
		GUI.skin = talkSkin;
		// Font size scales with width only. At 1280 pixels wide the scale is 1280/960 ≈ 1.33, and
		// 30 × 1.33 rounds to 40.
		GUI.skin.label.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		GUI.skin.box.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		// All portraits share one rect whose y offset scales with width and whose height scales
		// with height. A narration entry has an empty speaker and matches none of these checks.
		if (line[0] == "亚布力") {
			GUI.Label(new Rect(0 * m_fScaleWidth, 80 * m_fScaleWidth, 800 * m_fScaleWidth, 800 * m_fScaleHeight), new GUIContent(character[0]));
		}
		if (line[0] == "妮可" || line[0] == "侍应") {
			GUI.Label(new Rect(0 * m_fScaleWidth, 80 * m_fScaleWidth, 800 * m_fScaleWidth, 800 * m_fScaleHeight), new GUIContent(character[1]));
		}
		if (line[0] == "中年男人" || line[0] == "郭巴") {
			GUI.Label(new Rect(0 * m_fScaleWidth, 80 * m_fScaleWidth, 800 * m_fScaleWidth, 800 * m_fScaleHeight), new GUIContent(character[2]));
		}
		if (line[0] == "木匠" || line[0] == "欧克斯") {
			GUI.Label(new Rect(0 * m_fScaleWidth, 80 * m_fScaleWidth, 800 * m_fScaleWidth, 800 * m_fScaleHeight), new GUIContent(character[3]));
		}
		if(line[0] == "艾德"){
			GUI.Label(new Rect(0 * m_fScaleWidth, 80 * m_fScaleWidth, 800 * m_fScaleWidth, 800 * m_fScaleHeight), new GUIContent(character[4]));
		}
		if(line[0] == "艾文"){
			GUI.Label(new Rect(0 * m_fScaleWidth, 80 * m_fScaleWidth, 800 * m_fScaleWidth, 800 * m_fScaleHeight), new GUIContent(character[5]));
		}
		if(line[0] == "柯德尔"){
			GUI.Label(new Rect(0 * m_fScaleWidth, 80 * m_fScaleWidth, 800 * m_fScaleWidth, 800 * m_fScaleHeight), new GUIContent(character[6]));
		}
		// Narration entries have an empty speaker, so they skip the name box.
		if (line[0] != string.Empty){
			GUI.Box(new Rect(30* m_fScaleWidth, 300* m_fScaleWidth, 200* m_fScaleWidth, 50* m_fScaleHeight), line[0]);
		}
		// The empty box is the text background. The label is drawn over it 10 units further in and
		// 20 units narrower, so the text sits inside the box.
		GUI.Box(new Rect(30 * m_fScaleWidth, 370 * m_fScaleWidth, 900 * m_fScaleWidth, 155 * m_fScaleHeight), string.Empty);
		GUI.Label(new Rect(40 * m_fScaleWidth, 370 * m_fScaleWidth, 880 * m_fScaleWidth, 155 * m_fScaleHeight), printText);
		// Setting i past the last index, and j past i, makes the next click take the end-of-scene
		// path.
		if (gameConfig.debugMode && GUI.Button(new Rect(Screen.width - 110, 10, 100, 30), "跳过剧情")) {
				i= Text.Count;
				j = i + 1;
		}
	}
	void Update() {
		// Keys 0 and 201 share a fade-in of music[0] that starts on the first entry. Clearing the
		// one-shot musicChange keeps Play from restarting the clip every frame.
		if(PlayerPrefs.GetInt("story") == 0 || PlayerPrefs.GetInt("story")==201){
			if (  i == 0 && musicChange && !gameConfig.musicClose ) {
				nextTime = Time.time;
				Camera.main.GetComponent<AudioSource>().clip = music[0];
				Camera.main.GetComponent<AudioSource>().Play();
				musicChange = false;
			}
			if (  i >= 0 && !gameConfig.musicClose ) {
				// Mathf.Lerp clamps its factor to 0..1, so the volume climbs to 0.9 over 2.5
				// seconds. One second after nextTime the factor is 0.4 and the volume 0.36, and
				// from 2.5 seconds on the volume stays at 0.9.
				Camera.main.GetComponent<AudioSource>().volume = Mathf.Lerp(0, 0.9f, (Time.time - nextTime) * 0.4f);
			}
		}
		// Keys 118 and 113 repeat the same start and fade as key 0.
		if(PlayerPrefs.GetInt("story") == 118){
			if (  i == 0 && musicChange && !gameConfig.musicClose ) {
				nextTime = Time.time;
				Camera.main.GetComponent<AudioSource>().clip = music[0];
				Camera.main.GetComponent<AudioSource>().Play();
				musicChange = false;
			}
			if (  i >= 0 && !gameConfig.musicClose ) {
				Camera.main.GetComponent<AudioSource>().volume = Mathf.Lerp(0, 0.9f, (Time.time - nextTime) * 0.4f);
			}
		}
		if(PlayerPrefs.GetInt("story") == 113){
			if (  i == 0 && musicChange && !gameConfig.musicClose ) {
				nextTime = Time.time;
				Camera.main.GetComponent<AudioSource>().clip = music[0];
				Camera.main.GetComponent<AudioSource>().Play();
				musicChange = false;
			}
			if (  i >= 0 && !gameConfig.musicClose ) {
				Camera.main.GetComponent<AudioSource>().volume = Mathf.Lerp(0, 0.9f, (Time.time - nextTime) * 0.4f);
			}
		}
		// Key 115 waits for the eighth entry (i == 7) before it switches to music[1] and fades
		// that clip in.
		if(PlayerPrefs.GetInt("story") == 115){
			if (  i == 7 && musicChange && !gameConfig.musicClose ) {
				nextTime = Time.time;
				Camera.main.GetComponent<AudioSource>().clip = music[1];
				Camera.main.GetComponent<AudioSource>().Play();
				musicChange = false;
			}
			if (  i >= 7 && !gameConfig.musicClose ) {
				Camera.main.GetComponent<AudioSource>().volume = Mathf.Lerp(0, 0.9f, (Time.time - nextTime) * 0.4f);
			}
		}
		// Key 116 follows the dialogue. music[0] fades in for entries 0 to 11 and fades out from
		// entry 12, and music[2] starts and fades in from entry 14. musicChange is re-armed at
		// entries 1 and 13 so that the one-shot blocks at 12 and 14 can fire.
		if(PlayerPrefs.GetInt("story") == 116){
			if (  i == 0 && musicChange && !gameConfig.musicClose ) {
				nextTime = Time.time;
				Camera.main.GetComponent<AudioSource>().clip = music[0];
				Camera.main.GetComponent<AudioSource>().Play();
				musicChange = false;
			}
			if (  i >= 0 && i<12 && !gameConfig.musicClose) {
				Camera.main.GetComponent<AudioSource>().volume = Mathf.Lerp(0, 0.9f, (Time.time - nextTime) * 0.4f);
			}
			if(i==1 && !musicChange && !gameConfig.musicClose){
				musicChange = true;
			}
			// Entry 12 only resets nextTime. The clip keeps playing while the next range lowers
			// the volume from 0.9 to 0 over 2.5 seconds.
			if (  i == 12 && musicChange && !gameConfig.musicClose ) {
				nextTime = Time.time;
				musicChange = false;
			}
			if (  i >= 12 && i<15 && !gameConfig.musicClose) {
				Camera.main.GetComponent<AudioSource>().volume = Mathf.Lerp(0.9f, 0, (Time.time - nextTime) * 0.4f);
			}
			if(i==13 && !musicChange && !gameConfig.musicClose){
				musicChange = true;
			}
			if (  i == 14 && musicChange && !gameConfig.musicClose ) {
				nextTime = Time.time;
				Camera.main.GetComponent<AudioSource>().clip = music[2];
				Camera.main.GetComponent<AudioSource>().Play();
				musicChange = false;
			}
			if(i==16 && !musicChange && !gameConfig.musicClose){
				musicChange = true;
			}
			// At entry 14 both the fade-out range and this fade-in range match. This assignment
			// comes later in the frame, so the fade-in from 0 wins.
			if (  i >= 14 && i<40 && !gameConfig.musicClose) {
				Camera.main.GetComponent<AudioSource>().volume = Mathf.Lerp(0, 0.9f, (Time.time - nextTime) * 0.4f);
			}
			
		}
		// Key 206 starts music[3] once, with no fade and no check on the entry index, so the
		// source plays at whatever volume it already has.
		if(PlayerPrefs.GetInt("story") == 206){
			if (  musicChange && !gameConfig.musicClose ) {			
				Camera.main.GetComponent<AudioSource>().clip = music[3];
				Camera.main.GetComponent<AudioSource>().Play();
				musicChange = false;
			}
		}
		// The scale factors are refreshed every frame, so a change in window size takes effect on
		// the next GUI pass.
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
		if (Input.GetMouseButtonDown(0)) {
			// i == j means the current entry is still typing. The click sets doBreak and shows the
			// whole text at once; TypeText then stops, appends the marker and raises j, so the
			// next click advances.
			if (i == j) {
				doBreak = true;
				printText = string.Empty;
				printText = line[1];
			} else {
				// If this is not the last entry, the stop flag is cleared, the typing speed is
				// restored and the next entry is shown. Example: with 4 entries, clicks move i
				// from 0 to 3, and a click after entry 3 has finished takes the else branch.
				if (i < Text.Count - 1) {
					doBreak = false;
					letterPause = 0.1f;
					i++;
					textChange();
				} else {
					if (changeSenceChk) {
						changeSenceChk = false;
						// Player movement is re-enabled through the static flag before the scene
						// changes.
						CharacterMove.canMove = true;
						// Each advancing case writes the next story key before it starts the scene
						// change, so the saved progress already points past this scene. Cases with
						// tips fill the name and text fields of topUI and set tipBoxThen before
						// the change.
						switch (PlayerPrefs.GetInt("story")) {
							case -1:
								PlayerPrefs.SetInt("story", -2);
								StartCoroutine(topUI.changeScene("title",true,null));
								break;
							case -2:
								PlayerPrefs.SetInt("story", 1);
								topUI.tipsName = "进入场所";
								topUI.tipsTips = "点击【酒馆】就可以进入对应场所了，以后会陆续开放其它的场所哦";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("kuerCity",false,null));
								break;
							case 1:
								PlayerPrefs.SetInt("story", 2);
								topUI.tipsName = "怎样去青之森";
								topUI.tipsTips = "【离开】酒馆-选择【野外探险】-找到青之森";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("rentShop",false,null));
								break;
							case 2:
								PlayerPrefs.SetInt("story", 3);
								// Cases 2 and 6 also hand items to the player through getItem
								// before leaving.
								getItem.giveMaterial(1004, 1);
								StartCoroutine(topUI.changeScene("story1",false,null));				
								break;
							case 3:
								PlayerPrefs.SetInt("story", 4);
								topUI.tipsName = "家功能开启";
								topUI.tipsTips = "现在可以回家了，离开野外场景时间会自动增加，要注意按时交房租";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("home", false, null));
								break;
							case 4:
								PlayerPrefs.SetInt("story", 5);
								topUI.tipsName = "体力";
								topUI.tipsTips = "你有注意吗，战斗以及拾取物品都会减少体力的，没有体力就需要休息（时间会前进1天）";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("rentShop",false,null));
								break;
							case 5:
								PlayerPrefs.SetInt("story", 6);
								topUI.tipsName = "获得主线目标";
								topUI.tipsTips = "现在可以继续回到酒馆哦，以后如果不知道干什么就回家吧，家里会提醒你的";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("carpentryShop",false,null));				
								break;
							case 6:
								// Key 6 jumps straight to 9; this switch sets neither 7 nor 8.
								PlayerPrefs.SetInt("story", 9);
								getItem.Drug(2001, 10);
								getItem.Drug(2004, 10);
								
								topUI.tipsName = "获得了药水";
								topUI.tipsTips = "柯德尔留下了10瓶红药和体力药，大概对战斗有帮助吧，另外【市场】和【武器店】也可以拜访了";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("rentShop",false,null));				
								break;
							case 9:
								PlayerPrefs.SetInt("story", 10);
								topUI.tipsName = "主线暂时结束";
								topUI.tipsTips = "新的内容还在制作之中，有什么建议可以通过评论告知我们";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("rentShop",false,null));				
								break;
							case 10:
								PlayerPrefs.SetInt("story", 11);
								StartCoroutine(topUI.changeScene("forest",true,null));
								break;
							case 11:
								PlayerPrefs.SetInt("story", 12);
								StartCoroutine(topUI.changeScene("forestDeep",true,null));
								break;
							case 12:
								PlayerPrefs.SetInt("story", 13);
								StartCoroutine(topUI.changeScene("forestDeep",true,null));
								break;
							case 13:
								PlayerPrefs.SetInt("story", 14);
								StartCoroutine(topUI.changeScene("worldmap",true,null));
								break;
							case 14:
								PlayerPrefs.SetInt("story", 15);
								StartCoroutine(topUI.changeScene("panguCave",true,null));
								break;
							case 15:
								PlayerPrefs.SetInt("story", 16);
								StartCoroutine(topUI.changeScene("worldmap",true,null));
								break;
							// Cases 113 and 114 leave the key unchanged, so the same key stays
							// saved after the scene change.
							case 113:
								topUI.tipsName = "前往青之森";
								topUI.tipsTips = "野外开启了青之森，快去看看吧";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("home", false, null));
								break;
							case 114:
								topUI.tipsName = "还有什么事情没做吗";
								topUI.tipsTips = "把今天的事情做完就可以迎接明天的新任务了哦";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("carpentryShop", false, null));
								break;
							case 115:
								PlayerPrefs.SetInt("story", 116);
								topUI.tipsName = "前往酒馆";
								topUI.tipsTips = "去酒馆找妮可问问工作的事情呢？";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("home", false, null));
								break;
							case 116:
								PlayerPrefs.SetInt("story", 117);
								topUI.tipsName = "青之森已开启更远的路线";
								topUI.tipsTips = "挑战到【青之森】的关底吧，为了更容易挑战，记得去购买武器和药水哦";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("rentShop", false, null));
								break;
							case 117:
								PlayerPrefs.SetInt("story", 118);
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("story1", false, null));
								break;
							case 118:
								PlayerPrefs.SetInt("story", 119);
								topUI.tipsName = "继续剧情";
								topUI.tipsTips = "将今天的事情处理完吧，回家睡觉后就可以开始新剧情了";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("rentShop", false, null));
								break;
							// Keys 201 to 203 each advance the key by one and request the story1
							// scene again.
							case 201:
								PlayerPrefs.SetInt("story", 202);
								StartCoroutine(topUI.changeScene("story1",true,null));
								break;
							case 202:
								PlayerPrefs.SetInt("story", 203);
								StartCoroutine(topUI.changeScene("story1",true,null));
								break;
							case 203:
								PlayerPrefs.SetInt("story", 204);
								StartCoroutine(topUI.changeScene("story1",true,null));
								break;
							case 204:
								PlayerPrefs.SetInt("story", 205);
								topUI.tipsName = "继续剧情";
								topUI.tipsTips = "将今天的事情处理完吧，回家睡觉后就可以开始新剧情了";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("rentShop",false,null));
								break;
							case 205:
								PlayerPrefs.SetInt("story", 206);
								topUI.tipsName = "森林通道场景开启了";
								topUI.tipsTips = "就是这样哦";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("rentShop",false,null));
								break;
							case 206:
								PlayerPrefs.SetInt("story", 207);
								topUI.tipsName = "故事结束";
								topUI.tipsTips = "请期待下周的更新哦";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("landy", false, null));
								break;
							// Any key without a case, such as 16 or 119, keeps its value, and the
							// player is sent home with an error tip.
							default:
								topUI.tipsName = "故事出现问题";
								topUI.tipsTips = "找不到故事内容，请将这个问题反馈给开发者";
								topUI.tipBoxThen = true;
								StartCoroutine(topUI.changeScene("home", false, null));
								break;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Split keeps every field, so for an entry with more than one '#' only the part between the
	/// first two is shown.
	/// </summary>
	void textChange() {
		line = Text[i].Split('#');
		word = string.Empty;
		word = line[1];
		printText = string.Empty;
		// An advance happens only after j has passed i, which means the previous TypeText has
		// already finished before a new one starts here.
		StartCoroutine(TypeText());
	}
	IEnumerator TypeText() {
		// Each step appends one character and then waits letterPause. doBreak is checked only
		// after the wait, so a click ends the loop at the next resume without adding any more
		// characters.
		foreach (char letter in word.ToCharArray()){
			printText += letter;
			yield return new WaitForSeconds(letterPause);
			if (doBreak) {
				break;
			}
		}
		// The marker is added on both exits, after the full text has been placed either by the
		// loop or by the click handler in Update. The j++ then tells Update that the next click
		// may advance.
		printText += " ▼";
		j++;
	} 
}
