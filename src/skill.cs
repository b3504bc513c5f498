/*
 * Loads one skill's name, description, attack and defense bonuses, studyLevel and cp into shared
 * static fields, overwriting whatever the previous id call stored. Callers must call id before
 * reading these fields, and only the latest call's values are visible.
 */
using UnityEngine;
using UnityEngine.UI;
public class skill :MonoBehaviour
{
    public static int studyLevel;
    public static string name;
    public static string des;
    /// <summary>
    /// 攻击增幅
    /// </summary>
    public static float plusStr;
    /// <summary>
    /// 防御增幅
    /// </summary>
    public static float staticPlusDef;
    /// <summary>
    /// Stays 0 until id runs with a number from 0 to 3.
    /// </summary>
    public static int cp = 0;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    ///<summary>
    ///<para>普通攻击</para>攻击力
    ///<para>重击</para>攻击力 + 5 + 等级
    ///<para>抵挡</para>临时防御，本次战斗中提升5点防御
    ///<para>奋力一击</para>双倍伤害
    ///</summary>
    public static void id(int number)
    {
        // With no default case, any other number leaves every field holding its previous values.
        switch (number)
        {
            case 0:
                name = "普通攻击";
                des = "普通攻击";
                plusStr = 0;
                staticPlusDef = 0;
                studyLevel = 1;
                cp = 1;
                break;
            case 1:
                name = "重击";
                des = "攻击力 + 5 + 当前等级";
                // Evaluated when id is called, so level 3 gives 8, and later level changes apply
                // only after id is called again.
                plusStr = 5 + gameConfig.level;
                staticPlusDef = 0;
                studyLevel = 1;
                cp = 1;
                break;
            case 2:
                name = "抵挡";
                des = "本次战斗提升5点防御（可叠加）";
                plusStr = 0;
                staticPlusDef = 5;
                studyLevel = 3;
                cp = 2;
                break;
            case 3:
                name = "奋力一击";
                des = "造成双倍伤害";
                // Twice the current playerStr, so a strength of 10 gives 20.
                plusStr = playerConfig.playerStr * 2f;
                staticPlusDef = 0;
                studyLevel = 5;
                cp = 5;
                break;
        }
    }
}
