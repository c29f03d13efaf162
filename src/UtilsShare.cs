/*
 * Holds the shared game state in one scene component: it switches UI panels by a byte screen
 * state, plays music and effects, and reads comma-separated text tables from the resource path.
 * Start loads saved PlayerPrefs values and the tables, which getHeroHP, getsAttributes and the
 * task methods later index by level minus one or by row id. Update counts stamina regeneration
 * down in whole seconds, mirrors hero hp and distance during a run, raises change flags such as
 * is_power, is_glod and is_hp_count, and re-polls a pending purchase. Purchases start in
 * shopBuySDK; payment callbacks such as yidongReturnMsg grant rewards through buyAddGoldAndProp.
 * The saved "sessionId" list is polled by gameBuySessionIDList and pruned by the two delete
 * methods, and other scripts reach the single instance through GetUtils, which Awake sets and
 * OnDestroy clears.
 */
using System;
using System.Text;
using System.Collections;
using System.IO;
using UnityEngine;

using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Security.Cryptography;




/*游戏工具类
 *设备号
 *UI界面管理
 *音频播放管理
 *游戏帮助方法
 * */
public class UtilsShare : MonoBehaviour
{
	// 设备类型
	public const int device_tv 		= 1;
	/// <summary>
	/// game_device defaults to device_tv, and getDevice returns whichever of these codes it holds.
	/// </summary>
	public const int device_iphone 	= 2;
	public const int device_android	= 3;
	// 界面类型 	
	private const byte state_logo 		= 0;	//logo
	/// <summary>
	/// Screen state codes kept in utilsState and dispatched by setState; the numbering jumps from 9
	/// to 16 and skips 22, so the range test in Update (above state_gameRun, up to
	/// state_resurrection) covers states 18 to 25.
	/// </summary>
	private const byte state_upgrade 	= 1;	//升级
	private const byte state_menu 		= 2;	//菜单
	private const byte state_character 	= 3;	//角色
	private const byte state_attribute 	= 4;	//属性
	private const byte state_shop 		= 5;	//商店
	private const byte state_map 		= 6;	//地图
	private const byte state_setup 		= 7;	//设置
	private const byte state_duihuan 	= 8;		//兑换码
	private const byte state_pay			= 9;			//付费
	private const byte state_loading		= 16;			//loading
	private const byte state_gameRun		= 17;			//游戏跑步
	private const byte state_countDown	= 18;			//倒数
	private const byte state_prop		= 19;			//道具游戏界面
	private const byte state_pause		= 20;			//暂停游戏
	private const byte state_giveProp	= 21;			//赠送道具
	private const byte state_animator_win= 23;			//游戏动画成功
	private const byte state_animator_over= 24;			//游戏动画失败
	private const byte state_resurrection= 25;			//复活
	//工具单例
	private static UtilsShare	utils ;
	
	//菜单界面
	public GameObject playMenuUIWidget ;
	//角色界面
	public GameObject choiceRoleUIWidget ;//控制器
	//属性UI
	public GameObject AttibuteUpgradeWidget ;//控制器
	//地图
	public GameObject mapUIWidget ;//控制器
	//跑步游戏
	public GameObject gameUIWidget;//控制器
	//地图游戏任务
	public GameObject mapMissionWidget;//控制器
	//暂停界面
	public GameObject pauseWidget;//控制器
	//游戏成功失败界面
	public GameObject gameWinWidget;//控制器
	//顶部头顶显示
	public GameObject topAttributeTitleWidget;//控制器
	//loadingUI界面
	public GameObject loadingWidget;//控制器
	//购买商店
	public GameObject shopMenuWidget;//控制器
	//音乐界面
	public GameObject musicWidget;//控制器
	//popui
	public GameObject popWidget;//控制器
	//倒数
	public GameObject CountDownNuberWidget;
	//兑换码界面
	public GameObject duihuanWidget;//控制器
	//购买加载界面
	public GameObject buyLoadingWidget;//控制器
	//界面状态
	public byte 		utilsState ;//界面状态标记
	
	//commom状态
	public int gameBuyID;
	/// <summary>
	/// Row index into hero_synopsisText and first index into heroAttributeID; Start reads it from
	/// the "hero_role_id" preference and entering state_gameRun saves it back.
	/// </summary>
	public int 			hero_role_id ;//选择的玩家角色id
	/// <summary>
	/// is_glod, is_hp_count and is_power are raised whenever the matching value changes; this class
	/// only ever sets them to true.
	/// </summary>
	public bool 		is_glod ;
	public int 			myGlodNum ;
	public float 		myWalkNum ;
	public float 		myWalkMaxNum ;
	public bool 		is_hp_count ;
	public int 			my_ap_cout ;//攻击力
	//体力
	public bool			is_power;
	/// <summary>
	/// The regeneration and add paths cap this at my_power_max, and Start replaces both defaults
	/// with the saved values.
	/// </summary>
	public int 			my_power_cout = 45;//体力值
	public int 			my_power_max = 100;//体力最大值
	//体力恢复的时间
	private int			power_time_max = 180;//3分钟增加一体力，最大数量是100
	/// <summary>
	/// Seconds left until the next stamina point; Update counts it down from power_time_max (180),
	/// and Start turns the time spent offline into this remainder.
	/// </summary>
	public int			power_time_m;//还剩的时间
	//时间统计
	private float		last_Time_cout ;//游戏内部的结束时间
	//私有进度
	public int 			my_add_integral_cout ;//积分
	public int 			my_skill_add_integral ;
	public int 			my_add_gold_cout ;//金币
	public int 			my_skill_add_gold ;
	/// <summary>
	/// Values taken from the five AttributeUpgrade tables by getsAttributes, which runs when the
	/// loading screen starts.
	/// </summary>
	public float 		my_Invincible_cout ;//无敌
	public float 		my_skill_add_Invincible ;
	public float 		my_FlyingShoes_cout ;//急速
	public float 		my_Magnet_cout ;//磁铁
	public float 		my_skill_add_Magnet ;
	public float 		my_Double_cout ;//双倍
	public int 			my_Rage_boss_cout ;//红眼战力
	public int 			my_Rage_bomb_cout ;//红眼炸弹
	public int 			my_skill_God_bless ;//神佑
	public int 			my_skill_Renascence ;//重生
	
	/// <summary>
	/// Hero description rows split on commas; getHeroHP reads skill ids from columns 4 and 5, and
	/// Start sets hero_role_max to the row count.
	/// </summary>
	public string[] 	hero_synopsisText ;//角色介绍信息
	public int 			pass_map_id ;//选择的地图：0海底，1火山湖，2神秘洞穴，3霓虹都市
	public int 			curParkTimeTask;//完成任务
	
	/// <summary>
	/// Set to 1 at the start of every run, where the two counters below are reset to 0; entering
	/// state_resurrection increments game_hero_over_number.
	/// </summary>
	public int 			Resurrection_cout ;//复活数量
	public int 			game_hero_over_number ;//body死亡次数
	public int 			game_hero_Resurrection_number ;//onlyshadow死亡次数
	//title状态
	public bool 		is_pop_title ;//显示pop状态
	
	//复活赠送
	public bool 		is_Jump_state ;
	/// <summary>
	/// nextUtilsState is the target of setJumpState, and oldUtilsState records the screen that was
	/// current when the jump happened.
	/// </summary>
	public byte 		nextUtilsState ;
	public byte 		oldUtilsState ;
	/// <summary>
	/// Screen captured by setIsLunxu before state_pay is shown; setCloseLoadingBuy and the session
	/// deletes switch back to it.
	/// </summary>
	public byte 		oldBuyUtilsState;
	//Loading提示
	public string[] 		loadingTitleString ;
	//任务解锁关卡表
	public string[]		passMissTableString ;
	public string[] 		rewardTableString ;
	public string[]		taskTableString ;
	//检测所需体力值
	public string[]		passCheckPowerString;
	//空手礼包
	public string[] 		shopListString;
	/// <summary>
	/// Indexed by heroAttributeID levels minus one: heroAttributeUpgradeTxt by hero level (columns
	/// 2 to 6 give hp, attack, stamina cap, score and gold), heroHpApUpgrade by the hp and attack
	/// upgrade levels.
	/// </summary>
	public string[] 		heroHpApUpgrade ;
	public string[] 		heroAttributeUpgradeTxt ;
	
	//声音
	public AudioSource 		musicBackgroundAudio ;
	/// <summary>
	/// Looping clips play on musicBackgroundAudio and one-shot effects on musicsourceAudio;
	/// playAudio makes the choice.
	/// </summary>
	public AudioSource 		musicsourceAudio ;
	public bool 		is_music = true;
	public bool 		is_music_eff = true;
    //是否是中国移动SDK版本
    public bool			is_yidongSDK = true;
	
	//背景音乐
	public AudioClip 		menuBackgroundAudio ;
	public AudioClip 		gameRunBackgroundAudio ;
	public AudioClip 		gameWinBackgroundAudio ;
	public AudioClip 		gameOverBackgroundAudio ;
	//UI界面点击音效
	public AudioClip 		menuButtClickAudio ;
	//购买成功音效
	public AudioClip		buySuccessButtAudio;
	//属性升级音效
	public AudioClip		attributeUpgradeAudio;
	
	//设备号mac地址
	public string braridor_mac_id;
	/// <summary>
	/// braridorSaveString caches the lines of braridorSave.txt; setSaveBraridorString rewrites the
	/// file from it, so the list must be loaded before that call.
	/// </summary>
	private string[] braridorSave_key_value;
	private string braridorSave_key;
	private bool is_braridorSave;
	private ArrayList braridorSaveString;
	public bool is_http_socket = true;
	public int game_device = device_tv;
	public string game_ver = "1.0.0";
	private bool is_loadFile_braridor;
	/// <summary>
	/// Indexed like the addPropNumber0 to addPropNumber3 preference keys; index 3 is stamina, which
	/// buyAddGoldAndProp grants directly rather than counting.
	/// </summary>
	private string[] prop_names = {"急速","重生","核弹","体力",string.Empty};
	public string[] mapsName = {
		"海底世界",
		"熔岩遗迹",
		"神秘洞窟",
		"game map 4",
		"game map 5",
		"game map 6",
		"game map 7",
		"game map 8",
		"game map 9",
		"game map 10",
		"game map 11",
		"game map 12"};
	/// <summary>
	/// Position in the comma-separated sessionId list that the next gameBuySessionIDList call
	/// polls; the poll wraps it by modulo.
	/// </summary>
	private int temp_cout_buy_ssid;
	/// <summary>
	/// True while a purchase awaits confirmation; Update then schedules a new poll once 240 seconds
	/// pass without one, and the delete methods clear it.
	/// </summary>
	public bool is_buy_ssid_lunxun;
	/// <summary>
	/// UTC milliseconds of the last poll sent by gameBuySessionIDList.
	/// </summary>
	private long lunxun_temp_time_long;
	private int xs_buy_num;
	private string xs_buy_key_name;
	private int xs_buy_key_id;
	private string xs_buy_goodcode;
	private string xs_but_title;
	public string xs_buy_order;
	private bool is_mi_login;
	//小米兑换标题
	private string[] title_buy_names = {
		"一点金币",
		"一摊金币",
		"一堆金币",
		"一袋金币",
		"一箱金币",
		"急速",
		"重生",
		"核弹",
		"体力",
		"呆呆妹",
		"3个核弹",
		"3个急速"
	};
	//小米兑换点数
	private string[] goodscode_names = {
		"1831",
		"1832",
		"1833",
		"1834",
		"1844",
		"1838",
		"1836",
		"1837",
		"1839",
		"1840",
		"1842",
		"1841"
	};
	
	/// <summary>
	/// title_buy_names, goodscode_names and this table each have twelve entries that share indexes;
	/// goodscode_names lists the codes in the same order that yidongReturnMsg maps indexes 0 to 11
	/// to.
	/// </summary>
	private string[] mitv_buy_names = {
		"gold_2_2000.",
		"gold_5_6000.",
		"gold_10_15000.",
		"gold_20_40000.",
		"gold_30_75000.",
		"item_jisu_2_1.",
		"item_chongsheng_2_1.",
		"item_hedan_2_1.",
		"item_tili_2_1.",
		"role_girl_8_1.",
		"item_hedan_6_3.",
		"item_jisu_6_3."
	};
	
	/// <summary>
	/// Three names matching hero_role_max's default; Start replaces hero_role_max with the row
	/// count of heroIntroduction.txt.
	/// </summary>
	public string[] role_name_string = {
		"Orc Armor - Boots",
		"Orc Armor - Bracers",
		"Orc Armor - Shoulders"
	};
	public int hero_role_max = 3;
	//体力缩减
	public int my_hp_cout = 1;
	/// <summary>
	/// my_hp_cout counts hit points in hundreds: getHeroHP divides total hp by 100, and Update
	/// copies the live hero Hp during a run.
	/// </summary>
	public int my_hp_max = 5;
	
	
	/// <summary>
	/// Per hero: [0] level, [1] hp upgrade level, [2] attack upgrade level; Start fills three
	/// heroes and forces each value to at least 1, because every lookup subtracts one to get a
	/// table row.
	/// </summary>
	public int[][] heroAttributeID = new int[3][];
	/// <summary>
	/// Levels of the five shared attribute upgrades, also clamped to at least 1 in Start;
	/// getsAttributes reads row level-1 of each AttributeUpgrade table.
	/// </summary>
	public int[] attributeUpgradeID = new int[5];
	public string[][] attribute_upgradeTXT_string = new string[5][];
	
	//加载每一个文本每一行对应的是什么数据
	public void setIntSave (string _name,int _value)
	{
		// Thin PlayerPrefs wrappers; the getters return 0 or an empty string for missing keys,
		// which Start relies on to detect a first run.
		PlayerPrefs.SetInt(_name, _value);
	}
	
	public void setStringSave (string _name,string  _value)
	{
		PlayerPrefs.SetString(_name, _value);
	}
	
	public int getIntSave (string _name)
	{
		return PlayerPrefs.GetInt(_name);
	}
	
	public string getStringSave (string _name)
	{
		return PlayerPrefs.GetString(_name);
	}
	
	private void setSaveBraridorString(string _add_string)
	{
		// Rebuilds the file from scratch: delete, append each cached line and then the new one,
		// and reread. A null cache makes the foreach throw.
		DeleteFile("braridorSave.txt");
		foreach (string _line in braridorSaveString) {
			CreateFile("braridorSave.txt",_line);
		}
		CreateFile("braridorSave.txt",_add_string);
		// Rereading keeps the cache equal to the file, and is_loadFile_braridor records that it is
		// loaded.
		braridorSaveString = LoadFile("braridorSave.txt");
		is_loadFile_braridor = true;
	}
	//---------工具类------------
	private void CreateFile(string name,string info)
	{
		StreamWriter sw;
		// Files live under the persistent data folder; an existing file is appended to, a missing
		// one is created, and each call adds exactly one line.
		string filePath = Application.persistentDataPath+"//"+name;
		//文件流信息  
		FileInfo t = new FileInfo(filePath);
		if(!t.Exists){    
			sw = t.CreateText();
		}else{
			sw = t.AppendText();
		}
		
		sw.WriteLine(info); 
		//关闭流    
		sw.Close();  
		sw.Dispose();
	}
	
	/// <summary>
	/// Returns every line of the named file in order, or null when the file is missing or cannot be
	/// opened, so callers must handle null.
	/// </summary>
	private ArrayList LoadFile(string name)
	{
		//创建文件路径信息  
		string filePath = Application.persistentDataPath+"//"+name;  
		//文件信息  
		FileInfo t = new FileInfo(filePath);  
		//判断文件是否存在  
		if(!t.Exists){
			//不存在返回空
			return null;
		}  
		StreamReader sr =null; 
		try{       
			//获取文本信息  
			sr = File.OpenText(filePath);  
		}
		catch(IOException){    
			// 文件读取失败  
			return null;
		} 
		string line;
		ArrayList all_save = new ArrayList();
		while((line = sr.ReadLine())!=null){   
			all_save.Add(line);
			
		} 
		sr.Close();
		sr.Dispose();
		return all_save;
	}
	
	private void DeleteFile(string name)
	{
		// File.Delete does nothing when the file is absent, so setSaveBraridorString can call this
		// before the first write.
		File.Delete(Application.persistentDataPath + "//" + name);
	}
	
	//播放音频
	public void playAudio(AudioClip _name,bool _loop)
	{
		// A looping request always goes to the background source, whatever is_music says; in the
		// win and over result states the clip plays once instead of looping. One-shot effects play
		// only when is_music_eff is true.
		if (_loop) {
			musicBackgroundAudio.clip = _name;
			if(utilsState == state_animator_win || utilsState == state_animator_over)
			{
				musicBackgroundAudio.loop = false;
			}else{
				musicBackgroundAudio.loop = _loop;
			}
			musicBackgroundAudio.mute = false;
			musicBackgroundAudio.Play ();
		} else {
			if(is_music_eff)
			{
				musicsourceAudio.clip = _name;
				musicsourceAudio.loop = _loop;
				musicsourceAudio.mute = false;
				musicsourceAudio.Play();
			}
		}
	}
	/// <summary>
	/// Restarts stamina regeneration with a full 180-second countdown from now, and saves the
	/// wall-clock start as UTC milliseconds so Start can credit offline time.
	/// </summary>
	public void setTimePower()
	{
		last_Time_cout = Time.time;
		power_time_m = power_time_max;
		long time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
		setStringSave("last_Time_cout",""+time);
	}
	public void setSuccessType()
	{
		// Shows the result panel over the run UI and hides the shop and top bar; setJumpState
		// reverses this when leaving a win.
		gameWinWidget.SetActive(true);
		gameUIWidget.SetActive (true);
		shopMenuWidget.SetActive(false);
		topAttributeTitleWidget.SetActive (false);
	}
	//跳转
	public void setJumpState()
	{
		// One-shot: the flag is cleared first, so a second call does nothing until is_Jump_state
		// is set again. After a win the shop opens on tab 1 in place; otherwise the current panel
		// is hidden, the shop tab is chosen by the screen being left, and control passes to
		// nextUtilsState.
		if(is_Jump_state){
			is_Jump_state = false;
			if(utilsState == state_animator_win)
			{
				gameWinWidget.SetActive(false);
				gameUIWidget.SetActive (false);
				shopMenuWidget.SetActive(true);
				shopMenuWidget.GetComponent<shopWidgetCS>().setTopId(1);
				shopMenuWidget.GetComponent<shopWidgetCS>().init();
				topAttributeTitleWidget.SetActive (true);
			}else{
				oldUtilsState = utilsState;
				if(oldUtilsState == state_attribute)
				{
					AttibuteUpgradeWidget.SetActive(false);
					shopMenuWidget.GetComponent<shopWidgetCS>().setTopId(0);
				}else if(oldUtilsState == state_map)
				{
					loadingWidget.SetActive(false);
					mapUIWidget.SetActive(false);
					shopMenuWidget.GetComponent<shopWidgetCS>().setTopId(1);
				}else if(oldUtilsState == state_character)
				{
					choiceRoleUIWidget.SetActive(false);
					shopMenuWidget.GetComponent<shopWidgetCS>().setTopId(0);
				}
				GameState.GetIns().SwitchState(nextUtilsState);
			}
		}
	}
	
	//属性升级
	public void getsAttributes()
	{
		//:讨鬼猪,1,15,0.1
		//无敌
		string line = attribute_upgradeTXT_string[0][attributeUpgradeID[0]-1];
		// Each row is comma-separated and column 2 holds the value; for the sample row above,
		// Id[2] is "15". A level of 0 would index -1, which Start prevents by clamping levels to
		// 1.
		string[] Id = line.Split(',');
		my_Invincible_cout = float.Parse(Id[2]);
		//急速
		line = attribute_upgradeTXT_string[1][attributeUpgradeID[1]-1];
		Id = line.Split(',');
		my_FlyingShoes_cout = float.Parse(Id[2]);
		//磁铁
		line = attribute_upgradeTXT_string[2][attributeUpgradeID[2]-1];
		Id = line.Split(',');
		my_Magnet_cout = float.Parse(Id[2]);
		//双倍
		line = attribute_upgradeTXT_string[3][attributeUpgradeID[3]-1];
		Id = line.Split(',');
		my_Double_cout = float.Parse(Id[2]);
		//炸弹超频 识破破绽
		line = attribute_upgradeTXT_string[4][attributeUpgradeID[4]-1];
		Id = line.Split(',');
		my_Rage_boss_cout = int.Parse(Id[2]);
		// The fifth table carries a second value in column 3.
		my_Rage_bomb_cout = int.Parse(Id[3]);
		
	}
	//角色介绍中获得的属性
	public void addGameSkillBuff(int _buff_id)
	{
		gameUIWidget.GetComponent<gameRunUIWidget>().addSkillImageBuff(_buff_id);
	}

	/// <summary>
	/// Computes the selected hero's total hp. As side effects it also sets attack, the stamina cap,
	/// the score and gold bonuses and the skill bonuses.
	/// </summary>
	public int getHeroHP()
	{
		// 生命 攻击力
		string[] hp_ap = heroAttributeUpgradeTxt[heroAttributeID[hero_role_id][0]-1].Split(',');
		int _hp = int.Parse(hp_ap[2]);
		
		string[] p_hp = heroHpApUpgrade[heroAttributeID[hero_role_id][1]-1].Split(',');
		int _p_hp = int.Parse(p_hp[2]);
		// Example: a base of 300 and an hp upgrade of 200 give 500, so my_hp_cout becomes 5 and
		// is_hp_count is raised if the count was different.
		int _now_hp = _hp + _p_hp;
		int temp_src = _now_hp / 100;
		if (my_hp_cout != temp_src)
		{
			my_hp_cout = temp_src;
			is_hp_count = true;
		}
		
		// Attack is column 3 of the same two kinds of rows, with the upgrade row chosen by the
		// attack level instead.
		int _ap = int.Parse(hp_ap[3]);
		
		string[] p_ap = heroHpApUpgrade[heroAttributeID[hero_role_id][2]-1].Split(',');
		int _p_ap = int.Parse(p_ap[3]);
		my_ap_cout = _ap + _p_ap;
		//最大体力
		int _power_max = int.Parse(hp_ap[4]);
		//换算体力
		for (int i = 0; i < heroAttributeID.Length; i++)
		{
			// The stamina cap is the largest column 4 across all heroes' level rows, not only the
			// selected hero's.
			if (i != hero_role_id)
			{
				string[] _m_hp_ap = heroAttributeUpgradeTxt[heroAttributeID[i][0] - 1].Split(',');
				int _m_power_max = int.Parse(_m_hp_ap[4]);
				if (_m_power_max > _power_max)
				{
					_power_max = _m_power_max;
				}
			}
		}
		if (_power_max != my_power_max)
		{
			// A cap below 1 means nothing was saved yet (GetInt returned 0), so stamina starts
			// full at the new cap.
			if (my_power_max < 1)
			{
				my_power_cout = _power_max;
				setIntSave("my_power_cout", my_power_cout);
			}
			my_power_max = _power_max;
			is_power = true;
			setIntSave("my_power_max", my_power_max);
		}
		
		//换算积分
		my_add_integral_cout = int.Parse(hp_ap[5]);
		//换算金币
		my_add_gold_cout = int.Parse(hp_ap[6]);
		//角色加成
		my_skill_add_integral = 0;
		// Bonuses are zeroed before the skill columns are applied, so switching heroes drops the
		// previous hero's bonuses.
		my_skill_add_gold = 0;
		my_skill_add_Invincible = 0;
		my_skill_add_Magnet = 0;
		my_skill_God_bless = 0;
		my_skill_Renascence = 0;
		String[] skill = hero_synopsisText[hero_role_id].Split(',');
		
		
		// Columns 4 and 5 each hold one skill id; id 3 and unknown ids add nothing, and two ids of
		// the same kind set the same value twice.
		for(int i = 4;i < 6;i++)
		{
			int _id1 = int.Parse(skill[i]);
			switch(_id1)
			{
			case 0:
				my_skill_add_Magnet = 0.5f;
				break;
			case 1:
				my_skill_God_bless = 30;
				break;
			case 2:
				my_skill_Renascence = 1;
				break;
			case 3:
				
				break;
			case 4:
				my_skill_add_integral = 20;
				my_skill_add_gold = 20;
				break;
			case 5:
				my_skill_add_Invincible = 5;
				break;
			}
		}
		
		return _now_hp;
	}
	/// <summary>
	/// Marks a purchase as pending and points the poll index at this session id; if the id appears
	/// more than once, the downward loop ends on the lowest index. The pay screen is shown unless
	/// it is already current, and the previous screen is kept for the return.
	/// </summary>
	public void setIsLunxu(string _ssid)
	{
		is_buy_ssid_lunxun = true;
		string _ssid_s = getStringSave("sessionId");
		if (_ssid_s.Length>0)
		{
			string[] _ssid_s_s = _ssid_s.Split(',');
			for (int i = _ssid_s_s.Length - 1 ; i >=0 ; i--)
			{
				if(_ssid_s_s[i] == _ssid)
				{
					temp_cout_buy_ssid = i;
				}
			}
		}
		if(utilsState != state_pay)
		{
			oldBuyUtilsState = utilsState;
			GameState.GetIns().SwitchState(state_pay);
		}
	}
	public void gameBuySessionIDList()
	{
		string _ssid_s = getStringSave("sessionId");
		if (_ssid_s.Length>0)
		{
			string[] _ssid_s_s = _ssid_s.Split(',');
			// The modulo keeps the index inside the list even after entries were removed; e.g.
			// index 5 with three entries polls entry 2.
			temp_cout_buy_ssid = temp_cout_buy_ssid % _ssid_s_s.Length;
			// An empty slot, left by a leading, trailing or doubled comma, is skipped, and the
			// next slot is tried five seconds later.
			if(_ssid_s_s[temp_cout_buy_ssid] != string.Empty)
			{
				httpGetUUIDCS.GetHttpUUID().setSessionMsg(_ssid_s_s[temp_cout_buy_ssid]);
				// Stamps the poll time that Update's 240-second check measures from.
				lunxun_temp_time_long = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
				// While a purchase is pending the same session keeps being polled; otherwise the
				// index moves on for the next call.
				if(!is_buy_ssid_lunxun)
				{
					temp_cout_buy_ssid ++;
				}
			}else{
				temp_cout_buy_ssid ++;
				Invoke("gameBuySessionIDList",5);
			}
		}
	}
	/// <summary>
	/// Drops a session id once it is old enough, removing the timestamp at the same index from the
	/// parallel sessionIdTime list. The age limit is one day (86400000 ms), or five minutes when
	/// cout_time is 501.
	/// </summary>
	public void deletTimeSessionIDList(string _ssid,int cout_time)
	{
		string _ssid_s = getStringSave("sessionId");
		string _ssid_s_time = getStringSave("sessionIdTime");
		string _result_ssid_S;
		string _result_ssid;
		//day 1:24 * 60 * 60 * 1000 * 1 = 86400000
		int cout_time_3 = 24 * 60 * 60 * 1000 * 1;
		if (cout_time == 501)
		{
			cout_time_3 = 5 * 60 * 1000 * 1;
		}
		if (_ssid_s.Length>0)
		{
			string[] _ssid_s_s = _ssid_s.Split(',');
			string[] _ssid_time_s_s = _ssid_s_time.Split(',');
			for (int i = _ssid_s_s.Length - 1 ; i >=0 ; i--)
			{
				if(_ssid_s_s[i] == _ssid)
				{
					// A session with no timestamp at its index is removed outright.
					if(i < _ssid_time_s_s.Length){
						long time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
						long _time ;
						// An empty timestamp counts as 0, so the age is the whole time since 1970
						// and the entry is removed. A non-numeric one makes long.Parse throw.
						if (_ssid_time_s_s[i] == string.Empty)
						{
							_time = 0;
						}else{
							_time = long.Parse(_ssid_time_s_s[i]);
						}
						time -= _time;
						if(time >= cout_time_3)
						{
							_result_ssid_S = ","+_ssid_time_s_s[i];
							_result_ssid= _ssid_time_s_s[i]+",";
							// Removing the value with a leading comma covers middle and last
							// entries, with a trailing comma the first entry, and bare a
							// single-entry list.
							_ssid_s_time = _ssid_s_time.Replace(_result_ssid_S,string.Empty).Replace(_result_ssid,string.Empty).Replace(_ssid_time_s_s[i],string.Empty);
							_result_ssid_S = ","+_ssid;
							_result_ssid= _ssid+",";
							_ssid_s = _ssid_s.Replace(_result_ssid_S,string.Empty).Replace(_result_ssid,string.Empty).Replace(_ssid,string.Empty);
							// Three minutes (180000 ms) is also the limit for waiting: polling
							// stops and, if the pay screen is still current, the saved screen is
							// restored.
							if( time >= 60000*3)
							{
								is_buy_ssid_lunxun = false;
								//如果不是这个界面购买返回原始界面
								if(utilsState == state_pay)
								{
									GameState.GetIns().SwitchState(oldBuyUtilsState);
								}
								buyLoadingWidget.SetActive(false);//采购失败界面
							}
						}else{
							// A young session is kept, but a pending wait is still abandoned after
							// three minutes.
							if( is_buy_ssid_lunxun && time >= 60000*3)
							{
								is_buy_ssid_lunxun = false;
								//如果不是这个界面购买返回原始界面
								if(utilsState == state_pay)
								{
									GameState.GetIns().SwitchState(oldBuyUtilsState);
								}
								buyLoadingWidget.SetActive(false);//采购失败界面
							}
						}
					}else{
						_result_ssid_S = ","+_ssid;
						_result_ssid= _ssid+",";
						_ssid_s = _ssid_s.Replace(_result_ssid_S,string.Empty).Replace(_result_ssid,string.Empty).Replace(_ssid,string.Empty);
					}
					break;
				}
			}
			// Polling is rescheduled and both lists are saved back whether or not the id was
			// found.
			Invoke("gameBuySessionIDList",5);
			setStringSave("sessionId",_ssid_s);
			setStringSave("sessionIdTime",_ssid_s_time);
		}
	}
	/// <summary>
	/// Removes a session id and its timestamp whatever its age, ends the pending wait and closes
	/// the pay screen.
	/// </summary>
	public void deletSessionIDList(string _ssid)
	{
		string _ssid_s = getStringSave("sessionId");
		string _ssid_s_time = getStringSave("sessionIdTime");
		if (_ssid_s.Length>0)
		{
			string _result_ssid_S;
			string _result_ssid;
			string[] _ssid_s_s = _ssid_s.Split(',');
			string[] _ssid_time_s_s = _ssid_s_time.Split(',');
			for (int i = _ssid_s_s.Length - 1 ; i >=0 ; i--)
			{
				if(_ssid_s_s[i] == _ssid)
				{
					if(i < _ssid_time_s_s.Length){
						_result_ssid_S = ","+_ssid_time_s_s[i];
						_result_ssid= _ssid_time_s_s[i]+",";
						// The timestamp list is only edited when it is longer than four
						// characters.
						if(_ssid_s_time.Length>4){
							_ssid_s_time = _ssid_s_time.Replace(_result_ssid_S,string.Empty).Replace(_result_ssid,string.Empty).Replace(_ssid_time_s_s[i],string.Empty);
						}
					}
					_result_ssid_S = ","+_ssid;
					_result_ssid= _ssid+",";
					_ssid_s = _ssid_s.Replace(_result_ssid_S,string.Empty).Replace(_result_ssid,string.Empty).Replace(_ssid,string.Empty);
					is_buy_ssid_lunxun = false;
					//如果不是这个界面购买返回原始界面
					if(utilsState == state_pay)
					{
						GameState.GetIns().SwitchState(oldBuyUtilsState);
					}
					buyLoadingWidget.SetActive(false);//采购失败界面
					break;
				}
			}	
			Invoke("gameBuySessionIDList",5);
			setStringSave("sessionId",_ssid_s);
			setStringSave("sessionIdTime",_ssid_s_time);
		}
	}
	//购买获得点数
	public void buyAddGoldAndProp(int _id,int _cout)
	{
		// _id picks the reward kind (0 gold, 1 item or stamina, 2 hero, 3 item bundle) and _cout
		// the entry within it.
		switch(_id)
		{
		case 0:
			// Gold comes from ShopGold.txt row _cout, column 1; a row out of range grants nothing
			// and shows no message.
			if(shopListString.Length > _cout){
				string pay_str = shopListString[_cout];
				//1,125,0,jinbidaoju,金币X0.5,3,shopGold1
				string[] pay_Temp = pay_str.Split(',');
				
				string loadStr = "付费成功，获得" + pay_Temp[1] + "金币";
				setPopTitle(loadStr,1);
				// The coin total is saved at once, so the purchase survives a restart.
				GameCounter.GetIns().CoinNum += int.Parse(pay_Temp[1]);
				string temp_s = "CoinNum";
				setIntSave(temp_s,GameCounter.GetIns().CoinNum);
			}
			break;
		case 1:
			// Entries 0 to 2 add one to the saved counter addPropNumber<n>. Entry 3 grants 10
			// stamina, which is skipped when stamina is already full and capped by addPowerNum
			// otherwise; the message is shown either way.
			if(_cout != 3)
			{
				//道具
				string temp_s = "addPropNumber" + _cout;
				int temp_cout = getIntSave(temp_s);
				temp_cout++;
				setIntSave(temp_s,temp_cout);
				string loadStr = "付费成功，获得" + prop_names[_cout];
				setPopTitle(loadStr,1);
			}else{
				//体力
				string loadStr = "付费成功，获得10点体力";
				setPopTitle(loadStr,1);
				if(my_power_cout < my_power_max)
				{
					addPowerNum(10);
				}
			}
			break;
		// Kinds 2 and 3 only show a message, which is suppressed on the in-run item screen;
		// nothing is counted here.
		case 2:
			//人物
			if(utilsState != state_prop)
			{
				string loadStr = "付费成功，人物已解锁";
				setPopTitle(loadStr,1);
			}
			break;
		case 3:
			//道具
			if(utilsState != state_prop){
				if(_cout == 4){
					string loadStr = "付费成功，获得3个核弹";
					setPopTitle(loadStr,1);
				}else{
					string loadStr = "付费成功，获得3个急速";
					setPopTitle(loadStr,1);
				}
			}
			break;
		}
	}
	//移动返回购买成功调用
	public void yidongReturnMsg(string _msg,string _number)
	{
		
		//-PAY- payReturn->RequestCode=0&_msg=obj_0&TransactionID=&PreArrearsTranNo=&ArrearsInfo=&callid=1831
		int temp_int = int.Parse(_msg);
		// Payment indexes 0 to 11 become the codes listed in goodscode_names, and any other number
		// passes through unchanged. A non-numeric _msg throws before anything is granted.
		switch(temp_int)
		{
		case 0:
			temp_int = 1831;
			break;
		case 1:
			temp_int = 1832;
			break;
		case 2:
			temp_int = 1833;
			break;
		case 3:
			temp_int = 1834;
			break;
		case 4:
			temp_int = 1844;
			break;
		case 5:
			temp_int = 1838;
			break;
		case 6:
			temp_int = 1836;
			break;
		case 7:
			temp_int = 1837;
			break;
		case 8:
			temp_int = 1839;
			break;
		case 9:
			temp_int = 1840;
			break;
		case 10:
			temp_int = 1842;
			break;
		case 11:
			temp_int = 1841;
			break;
		}
		// Codes below 400 are read as kind*100 + entry; e.g. 102 is kind 1, entry 2, which adds
		// one to addPropNumber2.
		if (temp_int < 100) {
			buyAddGoldAndProp (0, temp_int);
			httpGetUUIDCS.GetHttpUUID().setUrlString("shop","buyGold",_number);
		}else if (temp_int < 200) {
			buyAddGoldAndProp (1, temp_int-100);
			shopMenuWidget.GetComponent<shopWidgetCS>().addShopGold(1,temp_int-100);
			httpGetUUIDCS.GetHttpUUID().setUrlString("shop","buyProp",_number);
		}else if (temp_int < 300) {
			buyAddGoldAndProp (2, temp_int-200);
			popWidget.GetComponent<popWidgetCS>().addShopGold(temp_int-200);
			httpGetUUIDCS.GetHttpUUID().setUrlString("menu","buyChoiceHero",_number);
		}else if (temp_int < 400) {
			buyAddGoldAndProp (3, temp_int-300);
			popWidget.GetComponent<popWidgetCS>().addShopGold(temp_int-300);
			httpGetUUIDCS.GetHttpUUID().setUrlString("game_shop","buyProp",_number);
		}else if (temp_int > 1000 && temp_int < 2000) {
			//购买金币
			switch(temp_int)
			{
			// Codes 1831 to 1834 give gold rows 0 to 3 (e.g. 1832 gives row 1), and 1844 gives row
			// 4.
			case 1831:
			case 1832:
			case 1833:
			case 1834:
			case 1835:
				buyAddGoldAndProp (0, temp_int-1831);
				httpGetUUIDCS.GetHttpUUID().setUrlString("shop","buyGold",_number);
				break;
			case 1844:
				buyAddGoldAndProp (0, 4);
				httpGetUUIDCS.GetHttpUUID().setUrlString("shop","buyGold",_number);
				break;
			// 1838, 1836, 1837 and 1839 map to item entries 0 to 3: 1836-1835 is 1, 1837-1835 is
			// 2, and 1839 is entry 3, the stamina grant.
			case 1838:
				buyAddGoldAndProp (1, 0);
				httpGetUUIDCS.GetHttpUUID().setUrlString("shop","buyGold",_number);
				break;
			case 1836:
			case 1837:
				buyAddGoldAndProp (1, temp_int-1835);
				httpGetUUIDCS.GetHttpUUID().setUrlString("shop","buyGold",_number);
				break;
			case 1839:
				buyAddGoldAndProp (1, 3);
				httpGetUUIDCS.GetHttpUUID().setUrlString("shop","buyGold",_number);
				break;
			case 1840:
				buyAddGoldAndProp (2, temp_int-200);
				popWidget.GetComponent<popWidgetCS>().addShopGold(temp_int-200);
				httpGetUUIDCS.GetHttpUUID().setUrlString("menu","buyChoiceHero",_number);
				break;
			}
		} 
		// The pay screen is closed after every callback, including codes that match no branch.
		setCloseLoadingBuy ();
	}
	
	//购买返回界面
	public void setCloseLoadingBuy (){
		//如果不是这个界面购买返回原始界面
		if(utilsState == state_pay)
		{
			// Returns to the screen saved by setIsLunxu only if the pay screen is still current,
			// then hides the waiting overlay.
			GameState.GetIns().SwitchState(oldBuyUtilsState);
		}
		buyLoadingWidget.SetActive(false);//采购失败界面
	}
	
	//购买返回订单号
	public void shopBuyOrderIDSDK (string _order_id,string _xs_url)
	{
		// Keeps the order id from the payment layer in xs_buy_order.
		xs_buy_order = _order_id;
	}
	//支付接口调用报错
	public void overBuyOrderIDSDK ()
	{
				// The failure and delete callbacks both close the pay screen and show the same
				// failure popup.
				setCloseLoadingBuy ();
				string loadStr = "购买失败";
				setPopTitle(loadStr,1);
	}
	public void returnBuyWait ()
	{
		// Schedules a single poll in ten seconds instead of the usual five.
		Invoke("gameBuySessionIDList",10);
	}
	//删除购买请求
	public void deletBuyOrderIDSDK ()
	{
		setCloseLoadingBuy ();
		string loadStr = "购买失败";
		setPopTitle(loadStr,1);
	}
	//购买回调
	public  void shopBuySDK (int num,string _key_name,int _key_id)
	{
		// Starts a purchase by handing the key name and id to AndroidSdkHelper.BeforePay.
		long time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
		string miss_s = ""+time;
		string isDebug_s = string.Empty;
		string url_xs =  getStringSave("data");
		
		//中国移动SDK
		AndroidSdkHelper.GetIns ().BeforePay (_key_name, _key_id);
	}
	//停止音乐
	public void StopAudio()
	{
		musicBackgroundAudio.Stop();
	}
	//获取设备id
	public static NetworkInterface[] NetCardInfo()
	{
		// Static and independent of the instance; returns the platform's network adapters.
		return NetworkInterface.GetAllNetworkInterfaces();
	}
	//保存mac_id
	public void setMacID(string mac_id)
	{
		braridor_mac_id = mac_id;
		// Colons become dashes before saving, the same normalisation Start applies to the stored
		// value.
		braridor_mac_id = braridor_mac_id.Replace(":","-");

		setStringSave("braridor_mac",braridor_mac_id);
		httpGetUUIDCS.GetHttpUUID().initData();
	}
	public void setPopTitle(string _t,int _cout)
	{
		// Raises is_pop_title and shows the popup. _cout is passed on to initText: 1 for plain
		// notices, and 4 or 5 for the bundle offers in setState.
		is_pop_title = true;
		popWidget.SetActive (true);
		popWidget.GetComponent<popWidgetCS> ().initText(_t, _cout);
	}
	
	
	/// <summary>
	/// Runs once after Awake, in this order: first-run gifts, device id, text tables, saved
	/// progress, offline stamina, upgrade levels, and any pending purchase poll.
	/// </summary>
	void Start()
	{
		
		//设置初始化的值
		int is_braridor_save = getIntSave("braridor_save");
		string temp_s;
		
		braridor_mac_id= getStringSave("braridor_mac");
		// First run only: adds 2, 3 and 4 to item counters 0, 1 and 2, then sets braridor_save so
		// this happens only once.
		if(is_braridor_save != 1)//初始化保存
		{
			temp_s = "addPropNumber1";
			int temp_cout = getIntSave(temp_s);
			temp_cout+= 3;
			setIntSave(temp_s,temp_cout);
			temp_s = "addPropNumber2";
			temp_cout = getIntSave(temp_s);
			temp_cout+=4;
			setIntSave(temp_s,temp_cout);
			temp_s = "addPropNumber0";
			temp_cout = getIntSave(temp_s);
			temp_cout+=2;
			setIntSave(temp_s,temp_cout);
			setIntSave("braridor_save",1);
		}
		// An empty stored id is left alone. Otherwise it is normalised and saved, and initData is
		// called when the saved "data" string has 8 characters or fewer.
		if(braridor_mac_id == null || braridor_mac_id.Length < 1){		
		}else{
			braridor_mac_id = braridor_mac_id.Replace(":","-");
			setStringSave("braridor_mac",braridor_mac_id);
			temp_s = getStringSave("data");
			if(temp_s == null || temp_s.Length <= 8){	
				httpGetUUIDCS.GetHttpUUID().initData();
			}
		}
		
		//初始化txt对数据
		loadingTitleString = readFileStrings("Loadingconfig.txt");
		hero_synopsisText = readFileStrings("heroIntroduction.txt");
		// hero_role_max follows the table's row count, so a trailing line break in the file adds
		// an empty row to the count.
		hero_role_max = hero_synopsisText.Length;
		passMissTableString = readFileStrings("passMissTable1.txt");
		rewardTableString = readFileStrings("rewardTable.txt");
		taskTableString  = readFileStrings("taskTable.txt");
		heroHpApUpgrade = readFileStrings("heroHPAPUpgrade.txt");
		heroAttributeUpgradeTxt = readFileStrings("heroAttributeUpgrade.txt");
		passCheckPowerString = readFileStrings("passCheckPower.txt");
		shopListString = readFileStrings("ShopGold.txt");
		//属性升级
		for (int i = 0; i < attribute_upgradeTXT_string.Length; i++) {
			// The five slots read AttributeUpgrade1.txt to AttributeUpgrade5.txt.
			string _path = "AttributeUpgrade"+(i + 1)+".txt";
			attribute_upgradeTXT_string[i] = readFileStrings(_path);
		}
		//我们的角色id
		temp_s = "hero_role_id";
		hero_role_id = getIntSave(temp_s);
		//我们的硬币
		temp_s = "CoinNum";
		GameCounter.GetIns().CoinNum = getIntSave(temp_s);
		//我们的体力
		my_power_max = getIntSave("my_power_max");
		my_power_cout = getIntSave("my_power_cout");
		power_time_m = getIntSave("power_time_m");
		// Offline regeneration applies only when a stamina cap above 1 was saved; otherwise
		// getHeroHP sets the cap later.
		if(my_power_max > 1)
		{
			string last_Time = getStringSave("last_Time_cout");
			// With no saved timestamp the in-game timer starts at 0 and the saved countdown
			// stands.
			if(last_Time == string.Empty)
			{
				last_Time_cout = 0;
			}else{
				long utc_new_time = long.Parse(last_Time);
				long now_utc_time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
				utc_new_time = now_utc_time - utc_new_time;
				// Whole seconds since the saved timestamp, clamped to int.MaxValue.
				long _temp_time = utc_new_time / 1000;
				if(_temp_time < int.MaxValue)//int 最大值
				{
					power_time_m = (int)_temp_time;
				}else{
					power_time_m = int.MaxValue;
				}
				// Back-dates the in-game timer by the leftover milliseconds so Update's next
				// whole-second tick includes them; 400250 ms elapsed back-dates it by 0.25 s.
				last_Time_cout = Time.time - ((utc_new_time%1000)*0.001f);
				
				// Worked example: 400 s elapsed gives 400/180 = 2 stamina points and leaves 400 %
				// 180 = 40 s into the next interval.
				if(power_time_m >= power_time_max)
				{
					my_power_cout += power_time_m/power_time_max;
					power_time_m %= power_time_max;
					//（原体力值+（达到最大体力值时间以来的时间间隔/单次恢复体力的间隔时间）×每次恢复体力的数值，最大不能超时体力最大值。
					if(my_power_cout > my_power_max)
					{
						// Only when the cap is hit are the count and a fresh timestamp saved, with
						// the in-game timer reset.
						my_power_cout = my_power_max;
						last_Time_cout = 0;
						setStringSave("last_Time_cout",""+now_utc_time);
						setIntSave("my_power_cout",my_power_cout);
					}
				}
				// Converts time already spent in the interval into time remaining: 180 - 40 = 140
				// s in the example.
				power_time_m = power_time_max - power_time_m;
			}
			is_power = true;
		}
		for(int i = 0 ; i < 3;i++)
		{
			heroAttributeID[i] = new int[3];
			temp_s = "heroAttribute_"+i+"_level";
			heroAttributeID[i][0] = getIntSave(temp_s);
			// Missing keys read 0; clamping to 1 and saving keeps every table lookup at row 0 or
			// later.
			if(heroAttributeID[i][0] < 1)
			{
				heroAttributeID[i][0] = 1;
				setIntSave(temp_s,1);
			}
			temp_s= "heroAttribute_"+i+"_hp";
			heroAttributeID[i][1] = getIntSave(temp_s);
			if(heroAttributeID[i][1] < 1)
			{
				heroAttributeID[i][1] = 1;
				setIntSave(temp_s,1);
			}
			temp_s = "heroAttribute_"+i+"_ap";
			heroAttributeID[i][2] = getIntSave(temp_s);
			if(heroAttributeID[i][2] < 1)
			{
				heroAttributeID[i][2] = 1;
				setIntSave(temp_s,1);
			}
		}
		for(int i = 0 ; i < attributeUpgradeID.Length;i++)
		{
			temp_s = "attributeUpgradeID"+i;
			attributeUpgradeID[i] = getIntSave(temp_s);
			if(attributeUpgradeID[i] < 1)
			{
				attributeUpgradeID[i] = 1;
				setIntSave(temp_s,1);
			}
		}
		temp_s = getStringSave("sessionId");
		// A stored sessionId longer than two characters means a purchase may still be open, so
		// polling resumes five seconds after start.
		if(temp_s.Length > 2)
		{
			Invoke("gameBuySessionIDList",5);
		}
	}

    private void Awake()
    {
		// Set in Awake so that components loaded with this one can call GetUtils from their own
		// Start.
		utils = this;
		is_pop_title = false;
		is_Jump_state = false;

    }
	//输入文字获得道具
	public void getInputPopMsg(string _gold,string _prop1,string _prop2,string _prop3,string _prop4,string _prop5)
	{
		// All six values are parsed before anything is granted, so a non-numeric field throws and
		// grants nothing.
		int _int_gold = int.Parse(_gold);
		int _int_prop1 = int.Parse(_prop1);
		int _int_prop2 = int.Parse(_prop2);
		int _int_prop3 = int.Parse(_prop3);
		int _int_prop4 = int.Parse(_prop4);
		int _int_prop5 = int.Parse(_prop5);
		
		string loadStr = "成功兑换，获得";
		if(_int_gold > 0)
		{
			string temp_s = "CoinNum";
			// The coin total is reloaded from the saved value before adding, then saved again.
			GameCounter.GetIns().CoinNum = getIntSave(temp_s);
			GameCounter.GetIns().CoinNum += _int_gold;
			setIntSave(temp_s,GameCounter.GetIns().CoinNum);
			loadStr += _int_gold + "个金币";
		}
		if(_int_prop1 > 0)
		{
			string temp_s = "addPropNumber0";
			int temp_cout = getIntSave(temp_s);
			temp_cout += _int_prop1;
			setIntSave(temp_s,temp_cout);
			loadStr += _int_prop1 + "个急速";
		}
		if(_int_prop2 > 0)
		{
			string temp_s = "addPropNumber1";
			int temp_cout = getIntSave(temp_s);
			temp_cout += _int_prop2;
			setIntSave(temp_s,temp_cout);
			loadStr += _int_prop2 + "个重生";
		}
		if(_int_prop3 > 0)
		{
			string temp_s = "addPropNumber2";
			int temp_cout = getIntSave(temp_s);
			temp_cout += _int_prop3;
			setIntSave(temp_s,temp_cout);
			loadStr += _int_prop3 + "个核弹";
		}
		if(_int_prop4 > 0)
		{
			// Stamina from a code is skipped when stamina is already full and capped otherwise;
			// the message names the full amount in both cases.
			if(my_power_cout < my_power_max){
				addPowerNum(_int_prop4);
			}
			loadStr += _int_prop4 + "点体力";
		}
		
		// Rewards are appended without separators, and the popup shows even when every amount is
		// 0.
		setPopTitle(loadStr,1);
		
	}
	//获得完成任务
	public void getAccomplishTasks(int _id)
	{
		// Task rows are comma-separated: column 3 is the reward type and column 4 its amount.
		string[] _string = passMissTableString[_id].Split(',');
//		1,2,是新人计时泡泡泡,随机关卡中出现,竞速泡泡
		//完成奖励
		int _type = int.Parse(_string[3]);
		int _vlue = int.Parse(_string[4]);
		// Coin and star rewards change only the in-memory counters, while item rewards are saved
		// at once; stamina follows the same full-stamina rule as purchases.
		switch(_type)
		{
		case 0://金币
			GameCounter.GetIns().CoinNum+= _vlue;
			break;
		case 1://猪币
			GameCounter.GetIns().StarNum += _vlue;
			break;
		case 2://道具
			string temp_s = "addPropNumber0";
			int temp_cout = getIntSave(temp_s);
			temp_cout += _vlue;
			setIntSave(temp_s,temp_cout);
			break;
		case 3://道具
			temp_s = "addPropNumber1";
			temp_cout = getIntSave(temp_s);
			temp_cout += _vlue;
			setIntSave(temp_s,temp_cout);
			break;
		case 4://道具
			temp_s = "addPropNumber2";
			temp_cout = getIntSave(temp_s);
			temp_cout += _vlue;
			setIntSave(temp_s,temp_cout);
			break;
		case 5://体力
			if(my_power_cout < my_power_max)
			{
				addPowerNum(_vlue);
			}
			break;
		}
	}
	//当前任务完成状态判断
	public bool isAccomplishTasks(int _id)
	{
		// Column 1 is the goal type and column 2 the threshold. Each check passes when its counter
		// is at least the threshold, and an unknown type returns false.
		string[] _string = passMissTableString[_id].Split(',');
		//		1,2,是新人计时泡泡泡,随机关卡中出现,竞速泡泡
		//完成种类
		int _type = int.Parse(_string[1]);
		int  _vlue_id = int.Parse(_string[2]);
		bool _isFalg = false;
		switch(_type)
		{
		case 0://金星星
			if(GameCounter.GetIns().StarNum >= _vlue_id)
			{
				_isFalg = true;
			}
			break;
		case 1://金币
			if(GameCounter.GetIns().CurCoinNum >= _vlue_id)
			{
				_isFalg = true;
			}
			break;
		case 2://行驶万分比 //路程
		case 6:
			if(GameCounter.GetIns().Distance >= _vlue_id)
			{
				_isFalg = true;
			}
			break;
		case 3://杀死小怪数量
			if(GameCounter.GetIns().KillMonsterNum >= _vlue_id)
			{
				_isFalg = true;
			}
			break;
		case 4://杀死boss数量
			if(GameCounter.GetIns().KillBossNum >= _vlue_id)
			{
				_isFalg = true;
			}
			break;
		case 5://碰hero数量
			if(GameCounter.GetIns().DieNum >= _vlue_id)
			{
				_isFalg = true;
			}
			break;
		case 7://整块停车马上完成的，毫秒数判定
			if(curParkTimeTask >= _vlue_id)
			{
				_isFalg = true;
			}
			break;
		case 8://吸收保护道具数量
			if(GameCounter.GetIns().ItemProtectNum >= _vlue_id)
			{
				_isFalg = true;
			}
			break;
		case 9://吸收磁力道具数量
			if(GameCounter.GetIns().ItemAbsorbNum >= _vlue_id)
			{
				_isFalg = true;
			}
			break;
		case 10://吸收急速道具数量
			if(GameCounter.GetIns().ItemAccelerateNum >= _vlue_id)
			{
				_isFalg = true;
			}
			break;
		}
		return _isFalg;
	}
	public string[] getTaskTable(int _id,string _color_str)
	{
		// Builds three display strings: a coloured task line from the taskTable row in column 1
		// plus this row's column 2, a reward icon name ("gameUIGold" when the reward type is 0,
		// else column 0 of the rewardTable row), and the amount from column 4.
		string[] _string1 = passMissTableString[_id].Split(',');
		string pass_text = taskTableString[int.Parse(_string1[1])];
		string[] _string2 = pass_text.Split(',');
		string jaingli_text = rewardTableString[int.Parse(_string1[3])];
		string[] _string3 = jaingli_text.Split(',');
		string[] _TableString = new string[3];
		// Each "[-]" closes the colour tag started by _color_str.
		_TableString[0] = _color_str+_string2[0]+"[-] "+_string1[2]+" "+_color_str+_string2[1]+"[-]";
		if(int.Parse(_string1[3]) == 0)
		{
			_TableString[1] = "gameUIGold";
		}else{
			_TableString[1] = _string3[0];
		}
		_TableString[2] = _string1[4];
		return _TableString;
	}
	public void setState(byte _st)
	{
		// The new state is stored before the switch, so playAudio sees it when deciding whether
		// the result music loops.
		utilsState = _st;
		// Apart from the top bar and loading panel, panels of the previous screen are not hidden
		// here.
		switch(utilsState)
		{
		//logo
		case state_logo:
			break;
		case state_upgrade:
			//升级
			break;
		case state_menu:
			//菜单
			playMenuUIWidget.SetActive(true);
			topAttributeTitleWidget.SetActive(false);
			topAttributeTitleWidget.GetComponent<topAttributeTitleCS>().init();
			playAudio(menuBackgroundAudio, true);
			break;
		case state_character:
			//角色
			choiceRoleUIWidget.SetActive(true);
			choiceRoleUIWidget.GetComponent<choiceRoleUiCS>().setSynopsis();
			topAttributeTitleWidget.SetActive(true);
			topAttributeTitleWidget.GetComponent<topAttributeTitleCS>().isShowPower();
			break;
		case state_shop:
			//购买
			shopMenuWidget.SetActive(true);
			shopMenuWidget.GetComponent<shopWidgetCS>().init();
			topAttributeTitleWidget.SetActive(true);
			topAttributeTitleWidget.GetComponent<topAttributeTitleCS>().isShowPower();
			shopMenuWidget.GetComponent<shopWidgetCS>().enabled = true;
			break;
		case state_attribute:
			//属性
			loadingWidget.SetActive(false);
			AttibuteUpgradeWidget.SetActive(true);
			AttibuteUpgradeWidget.GetComponent<attributeUpgradeCS>().setHeroAttribute();
			AttibuteUpgradeWidget.GetComponent<attributeUpgradeCS>().initAttribute();
			topAttributeTitleWidget.SetActive(true);
			topAttributeTitleWidget.GetComponent<topAttributeTitleCS>().isShowPower();
			break;
		case state_duihuan:
			//兑换码
			loadingWidget.SetActive(false);
			duihuanWidget.SetActive(true);
			duihuanWidget.GetComponent<inputPopWidgetCS>().init();
			
			break;
		case state_loading:
			//load界面
			topAttributeTitleWidget.SetActive(false);
			StopAudio();
			loadingWidget.SetActive(true);
			loadingWidget.GetComponent<loadingWidgetCS>().randomTitleName();
			// Attribute values are read while loading, so they are set before the run state
			// begins.
			getsAttributes();
			break;
		// Resets the per-run counters, sets the revive count to 1, takes myWalkMaxNum from the
		// map's total distance and saves the chosen hero id.
		case state_gameRun:
			//跑步界面
			game_hero_over_number = 0;
			game_hero_Resurrection_number = 0;
			Resurrection_cout = 1;
			loadingWidget.SetActive(false);
			topAttributeTitleWidget.SetActive(false);
			myWalkMaxNum = SceneManager.GetIns().mapInfo.TotalDis;
			gameUIWidget.SetActive (true);
			
			gameUIWidget.GetComponent<gameRunWalkGoldCS>().init();
			gameUIWidget.GetComponent<gameRunUIWidget>().init();
			//任务
			mapMissionWidget.SetActive(true);
			mapMissionWidget.GetComponent<mapMissionCS>().init();
			//游戏英雄id
			string temp_s ="hero_role_id";
			setIntSave(temp_s,hero_role_id);
			playAudio (gameRunBackgroundAudio, true);
			break;
		case state_countDown:
			//倒数
			CountDownNuberWidget.SetActive(true);
			CountDownNuberWidget.GetComponent<countDownNumberCS>().init();
			break;
		case state_pause:
			//暂停界面
			pauseWidget.SetActive(true);
			pauseWidget.GetComponent<pauseWidgetCS>().setTitleState(TitleState.pauseState);
			break;
		case state_giveProp:
			//赠送道具
			if(gameBuyID == 0)
			{
				// gameBuyID 0 offers the bomb bundle with popup mode 4; any other value offers the
				// speed bundle with mode 5.
				setPopTitle("核弹不足，是否购买3个核弹",4);
			}else{
				setPopTitle("急速不足，是否购买3个急速",5);
			}
			break;
		// Each entry counts one more death, and the pause panel shows its revive variant.
		case state_resurrection:
			//复活
			game_hero_over_number ++;
			pauseWidget.SetActive(true);
			pauseWidget.GetComponent<pauseWidgetCS>().setTitleState(TitleState.resurrectionState);
			break;
		case state_setup:
			playMenuUIWidget.SetActive(true);
			topAttributeTitleWidget.SetActive(false);
			musicWidget.SetActive(true);
			break;
		case state_animator_win:
			gameWinWidget.SetActive(true);
			gameWinWidget.GetComponent<gameWinWidgetCS>().init(true);
			//更改解锁的关卡
			int pass_map_id = getIntSave("input_checkPoint_id");
			// Unlocks the map after the one just played, without lowering an unlock that is
			// already higher.
			int check_point_id = getIntSave("checkPoint_id");
			//更改最后一个解锁的游戏
			if(check_point_id < (pass_map_id+1)){
				setIntSave("checkPoint_id",pass_map_id+1);
			}
		
			playAudio (gameWinBackgroundAudio, true);
			break;
			
		case state_animator_over:
			gameWinWidget.SetActive(true);
			gameWinWidget.GetComponent<gameWinWidgetCS>().init(false);
			// Coins are saved on a loss; the win branch here does not save them.
			temp_s = "CoinNum";
			setIntSave(temp_s,GameCounter.GetIns().CoinNum);
			playAudio (gameOverBackgroundAudio, true);
			break;
		// The map screen recomputes hero stats first, which can set the stamina cap and raise
		// is_hp_count and is_power.
		case state_map:
			//地图
			GetUtils().getHeroHP();
			loadingWidget.SetActive(false);
			mapUIWidget.SetActive(true);
			mapUIWidget.GetComponent<mapuiWidgetCs>().showMaps();
			topAttributeTitleWidget.SetActive(true);
			topAttributeTitleWidget.GetComponent<topAttributeTitleCS>().isShowPower();
			mapUIWidget.GetComponent<mapuiWidgetCs>().is_butt_next = false;
			break;
		// The pay state only shows the waiting overlay; setCloseLoadingBuy hides it.
		case state_pay:
			//购买界面
			buyLoadingWidget.SetActive(true);
			break;
		}
	}
	//获取一个路径
	public string getPathString(string _name){
		// Table files are read from ResManager.ReadPath, not from the persistent data folder used
		// by CreateFile.
		return ResManager.ReadPath+_name;
	}
	public string getPathDataString(string _name,int linenumber = -1)
	{
		string path = getPathString(_name);
		string _data_str = string.Empty;
		// -1 reads the whole file, and a null read is logged and yields an empty string. Any other
		// value returns that 1-based line through readFileNum, or "-1" when it is out of range.
		if(linenumber == -1)
		{
			_data_str = FileHelper.ReadBytesFromFile(path,0);
			if(_data_str == null)
			{
				Log.e(string.Format("error！！ 获取文本:{0}失败", path));
				return string.Empty;
			}
		} else
		{
			_data_str = readFileNum(_name,linenumber);
		}
		return _data_str;
	}
	public string[] readFileStrings(string _name)
	{
		string path = getPathString(_name);
		string _data = FileHelper.ReadBytesFromFile(path,0);
		// Lines are split on "\r\n" only, so a file with bare "\n" endings comes back as one
		// element; a trailing line break leaves an empty last element.
		string[] _strTerrainMap_line =  Regex.Split(_data, "\r\n", RegexOptions.IgnoreCase);
		return _strTerrainMap_line;
	}
	//读取一个文件，第N行，从1开始
	private string readFileNum(string _Name,int linenumber)
	{
		string[] _strTerrainMap_line = readFileStrings(_Name);
		if (linenumber <= 0 || linenumber > _strTerrainMap_line.Length)
		{
			return "-1";
		}
		return _strTerrainMap_line[linenumber - 1];
	}
	//把一个字符串写进文件
	public void setFileLinenumberStr(string _name,int linenumber,string _text)
	{
		string path = getPathString(_name);
		// A missing file is created as a single line, whatever linenumber is.
		if (!File.Exists(path))
		{
			File.WriteAllLines(path,new string[]{_text});
		}else{
			string[] _strTerrainMap_line = File.ReadAllLines(path);
			if(linenumber > _strTerrainMap_line.Length)
			{
				if(_strTerrainMap_line.Length <= 0)
				{
					string[] _strTerrainMap_line1 = new string[1];
					_strTerrainMap_line1[0] = _text;
					File.WriteAllLines(path,_strTerrainMap_line1);
				}else{
					string[] _strTerrainMap_line1 = new string[_strTerrainMap_line.Length + 1];
					for(int i = 0; i < _strTerrainMap_line.Length;i++)
					{
						_strTerrainMap_line1[i] = _strTerrainMap_line[i];
					}
					_strTerrainMap_line1[_strTerrainMap_line.Length] = _text;
					File.WriteAllLines(path,_strTerrainMap_line1);
				}
				
			}else{
				_strTerrainMap_line[linenumber - 1] = _text;
				File.WriteAllLines(path,_strTerrainMap_line);
			}
		}
	}
	//判断是否重新登录
	public void setMiLogin(bool _is)
	{
		is_mi_login = _is;
		// Closes the pay screen whenever the login flag is set.
		setCloseLoadingBuy();
	}
	void OnDestroy()
    {
		// Cancels pending polls so none fires on a destroyed object, then clears the singleton.
		CancelInvoke("gameBuySessionIDList");
        utils = null;
    }
	
	//实时运动方法
	void Update()
	{
		// While a purchase is pending and no poll has been sent for 240 seconds, a poll is
		// scheduled one second ahead; when it runs it refreshes lunxun_temp_time_long, which ends
		// this condition.
		if(is_buy_ssid_lunxun){
			long time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
			long _temp_time = time - lunxun_temp_time_long;
			//轮询240秒
			if(_temp_time >= 60000*4)
			{
				Invoke("gameBuySessionIDList",1);
			}
		}
		//地图和关卡名称
		if(utilsState > state_gameRun && utilsState <= state_resurrection)
		{
			// In states 18 to 25 the live hero hp and run distance are mirrored here, and
			// is_hp_count is raised when hp changes.
			if(my_hp_cout != Hero.GetIns().Date.heroInfo.Hp)
			{
				is_hp_count = true;
				my_hp_cout = Hero.GetIns().Date.heroInfo.Hp;
			}
			
			myWalkNum = GameCounter.GetIns().Distance;
			
		}
		//体力恢复计算
		if(my_power_cout < my_power_max)
		{
			//统计时间
			float _temp_time = Time.time - last_Time_cout;
			// Regeneration runs only below the cap and advances in whole seconds; resetting
			// last_Time_cout to now discards the fraction, so 1.6 s counts as 1.
			if(_temp_time > 1)
			{
				int temp_cout = (int)_temp_time;
				last_Time_cout = Time.time;
				// Three cases: the countdown is still positive; it lands exactly on zero (one
				// point and a full restart); or a long frame or pause overshoots it.
				if(power_time_m - temp_cout > 0)
				{
					power_time_m -= temp_cout;
					is_power = true;
				}else if(power_time_m - temp_cout == 0)
				{
					power_time_m = power_time_max;
					my_power_cout +=1;
					is_power = true;
					long now_utc_time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
					setStringSave("last_Time_cout",""+now_utc_time);
					setIntSave("power_time_m",power_time_m);
					setIntSave("my_power_cout",my_power_cout);
				}else{
					// Overshoot example: with 2 s left and 400 s elapsed, 398 s remain; that gives
					// one point for the current interval plus 398/180 = 2 more, and a new
					// countdown of 180 - 398 % 180 = 142 s.
					temp_cout = temp_cout - power_time_m;
					my_power_cout +=1;
					power_time_m = power_time_max;
					int _temp_cout = temp_cout/power_time_max;
					my_power_cout += _temp_cout;
					// At the cap the countdown stays at a full 180 s.
					if(my_power_cout > my_power_max)
					{
						my_power_cout = my_power_max;
					}else{
						power_time_m -= temp_cout%power_time_max;
					}
					// Each point earned saves the count, the countdown and a fresh timestamp, so
					// Start can resume from here.
					long now_utc_time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
					setStringSave("last_Time_cout",""+now_utc_time);
					setIntSave("power_time_m",power_time_m);
					setIntSave("my_power_cout",my_power_cout);
					is_power = true;
				}
				
			}
		}
		//硬币
		if(GameCounter.GetIns().CoinNum != myGlodNum)
		{
			// Raises is_glod whenever the coin total changed since the last frame.
			myGlodNum = GameCounter.GetIns().CoinNum ;
			is_glod = true;
		}
	}
	//增加角色buff
	public void addChoiceBuff()
	{
		choiceRoleUIWidget.GetComponent<choiceRoleUiCS>().addRoleBuff();
	}
	//添加体力
	public void addPowerNum(int _add_number)
	{
		// Adds stamina, caps it at my_power_max, saves it and raises is_power.
		my_power_cout += _add_number;
		if(my_power_cout > my_power_max)
		{
			my_power_cout = my_power_max;
		}
		setIntSave("my_power_cout",my_power_cout);
		is_power = true;
	}
	//工具单例
	public static UtilsShare GetUtils()
    {
        // Null before Awake and after OnDestroy.
        return utils;
    }
	//获取设备
	public int getDevice()
	{
		return game_device;
	}
}
