/*
 * Chooses the arguments passed to PlatData.InitPlatData for one platform, given a level and a deep
 * value, and gives how many platforms a level has. GetPlat handles deep 0 itself and then
 * dispatches by level to a per-level table, with levels above 12 sharing a common table. Each
 * table splits deep into bands; within a band it rolls an integer from 1 to 100 and picks the
 * first argument by cumulative thresholds, so deeper platforms draw from different values. Most
 * calls pass -1 as the second argument.
 */
using UnityEngine;

public class Difficult
{

    /// <summary>
    /// Gives 18 platforms up to level 2, then one more per level, capped at 68: level 5 gives 18 +
    /// 3 = 21, and level 60 gives 18 + 50 = 68.
    /// </summary>
    public static int PlatNum(int level)
    {
        return 18 + Mathf.Clamp(level - 2, 0, 50);
    }
    public static void GetPlat(Plat plat, int level, int deep)
    {
        // Deep 0 always gets (0, 0) whatever the level, so the tables below are only called with
        // other deep values.
        if (deep == 0)
        {
            PlatData.InitPlatData(0, 0, plat);
            return;
        }
        // Levels 9 and 10 both use the level-9 table, and levels 11 and 12 use tables 10 and 11.
        switch (level)
        {
            case 0:
                GetLevel_0_plat(plat, deep);
                break;
            case 1:
                GetLevel_1_plat(plat, deep);
                break;
            case 2:
                GetLevel_2_plat(plat, deep);
                break;
            case 3:
                GetLevel_3_plat(plat, deep);
                break;
            case 4:
                GetLevel_4_plat(plat, deep);
                break;
            case 5:
                GetLevel_5_plat(plat, deep);
                break;
            case 6:
                GetLevel_6_plat(plat, deep);
                break;
            case 7:
                GetLevel_7_plat(plat, deep);
                break;
            case 8:
                GetLevel_8_plat(plat, deep);
                break;
            case 9:
                GetLevel_9_plat(plat, deep);
                break;
            case 10:
                GetLevel_9_plat(plat, deep);
                break;
            case 11:
                GetLevel_10_plat(plat, deep);
                break;
            case 12:
                GetLevel_11_plat(plat, deep);
                break;
            default:
                GetLevel_common_plat(plat, deep);
                break;
        }
    }

    /// <summary>
    /// Random.Range with integer bounds excludes the upper one, so pro runs from 1 to 100 and pro
    /// &lt;= 40 holds 40% of the time. Deep 1 to 11 gives 3, 2, 4 or 1 at 40, 30, 20 and 10%; from
    /// deep 12 on it gives 4, 3 or 5 at 10, 5 and 85%.
    /// </summary>
    static void GetLevel_common_plat(Plat plat, int deep)
    {
        int pro = 0;
        if (deep < 1)
        {
            PlatData.InitPlatData(0, -1, plat);
        }
        else if (deep < 12)
        {
            pro = Random.Range(1, 101);
            if (pro <= 40)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else if (pro <= 70)
            {
                PlatData.InitPlatData(2, -1, plat);
            }
            else if (pro <= 90)
            {
                PlatData.InitPlatData(4, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(1, -1, plat);
            }
        }
        else
        {
            pro = Random.Range(1, 101);
            if (pro <= 10)
            {
                PlatData.InitPlatData(4, -1, plat);
            }
            else if (pro <= 15)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(5, -1, plat);
            }
        }
    }
    /// <summary>
    /// Deep up to 3 gives 0; 4 to 14 gives 3 or 4 evenly; 15 to 24 gives 4 at 30%, else 5; from 25
    /// on it gives 4 at 20%, else 5.
    /// </summary>
    static void GetLevel_11_plat(Plat plat, int deep)
    {
        int pro = 0;
        if (deep <= 3)
        {
            PlatData.InitPlatData(0, -1, plat);
        }
        else if (deep < 15)
        {
            pro = Random.Range(1, 101);
            if (pro <= 50)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(4, -1, plat);
            }
        }
        else if (deep < 25)
        {
            pro = Random.Range(1, 101);
            if (pro <= 30)
            {
                PlatData.InitPlatData(4, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(5, -1, plat);
            }
        }
        else
        {
            pro = Random.Range(1, 101);
            if (pro <= 20)
            {
                PlatData.InitPlatData(4, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(5, -1, plat);
            }
        }
    }
    /// <summary>
    /// The first two bands match level 11, and 15 to 24 gives 3 at 30%, else 5. From 25 on, pro 1
    /// to 40 gives 4, pro 41 to 49 (9%, because that test is strict) gives 3, and pro 50 to 100
    /// (51%) gives 5.
    /// </summary>
    static void GetLevel_10_plat(Plat plat, int deep)
    {
        int pro = 0;
        if (deep <= 3)
        {
            PlatData.InitPlatData(0, -1, plat);
        }
        else if (deep < 15)
        {
            pro = Random.Range(1, 101);
            if (pro <= 50)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(4, -1, plat);
            }
        }
        else if (deep < 25)
        {
            pro = Random.Range(1, 101);
            if (pro <= 30)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(5, -1, plat);
            }
        }
        else
        {
            pro = Random.Range(1, 101);
            if (pro <= 40)
            {
                PlatData.InitPlatData(4, -1, plat);
            }
            else if(pro < 50)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else{
                PlatData.InitPlatData(5, -1, plat);
            }
        }
    }
    /// <summary>
    /// The bands up to 14 match level 11. Deep 15 to 24 gives 3, 4 or 5 at 10, 30 and 60%; from 25
    /// on it gives 4 at 20%, else 5.
    /// </summary>
    static void GetLevel_9_plat(Plat plat, int deep)
    {
        int pro = 0;
        if (deep <= 3)
        {
            PlatData.InitPlatData(0, -1, plat);
        }
        else if (deep < 15)
        {
            pro = Random.Range(1, 101);
            if (pro <= 50)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(4, -1, plat);
            }
        }
        else if (deep < 25)
        {
            pro = Random.Range(1, 101);
            if (pro <= 10)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else if (pro <= 40)
            {
                PlatData.InitPlatData(4, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(5, -1, plat);
            }
        }
        else
        {
            pro = Random.Range(1, 101);
            if (pro <= 20)
            {
                PlatData.InitPlatData(4, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(5, -1, plat);
            }
        }
    }
    /// <summary>
    /// Deep 15 to 24 splits evenly between 4 and 5. From 25 on, pro 1 to 20 gives 4, pro 21 to 39
    /// (19%) gives 3, and the remaining 61% gives 5.
    /// </summary>
    static void GetLevel_8_plat(Plat plat, int deep)
    {
        int pro = 0;
        if (deep <= 3)
        {
            PlatData.InitPlatData(0, -1, plat);
        }
        else if (deep < 15)
        {
            pro = Random.Range(1, 101);
            if (pro <= 50)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(4, -1, plat);
            }
        }
        else if (deep < 25)
        {
            pro = Random.Range(1, 101);
            if (pro <= 50)
            {
                PlatData.InitPlatData(4, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(5, -1, plat);
            }
        }
        else
        {
            pro = Random.Range(1, 101);
            if (pro <= 20)
            {
                PlatData.InitPlatData(4, -1, plat);
            }
            else if(pro < 40)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else{
                PlatData.InitPlatData(5, -1, plat);
            }
        }
    }
    /// <summary>
    /// Deep 15 to 24 gives 2, 4 or 5 at 30, 10 and 60%. From 25 on it gives 4 at 20%, 3 for pro 21
    /// to 29 (9%), and 5 at 71%.
    /// </summary>
    static void GetLevel_7_plat(Plat plat, int deep)
    {
        int pro = 0;
        if (deep <= 3)
        {
            PlatData.InitPlatData(0, -1, plat);
        }
        else if (deep < 15)
        {
            pro = Random.Range(1, 101);
            if (pro <= 50)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(4, -1, plat);
            }
        }
        else if (deep < 25)
        {
            pro = Random.Range(1, 101);
            if (pro <= 30)
            {
                PlatData.InitPlatData(2, -1, plat);
            }
            else if (pro <= 40)
            {
                PlatData.InitPlatData(4, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(5, -1, plat);
            }
        }
        else
        {
            pro = Random.Range(1, 101);
            if (pro <= 20)
            {
                PlatData.InitPlatData(4, -1, plat);
            }
            else if(pro <30)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else{
                PlatData.InitPlatData(5, -1, plat);
            }
        }
    }
    /// <summary>
    /// Deep 15 to 24 gives 3, 4 or 5 at 30, 50 and 20%. From 25 on it gives 4 at 40%, 3 at 9% and 5
    /// at 51%.
    /// </summary>
    static void GetLevel_6_plat(Plat plat, int deep)
    {
        int pro = 0;
        if (deep <= 3)
        {
            PlatData.InitPlatData(0, -1, plat);
        }
        else if (deep < 15)
        {
            pro = Random.Range(1, 101);
            if (pro <= 50)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(4, -1, plat);
            }
        }
        else if (deep < 25)
        {
            pro = Random.Range(1, 101);
            if (pro <= 30)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else if (pro <= 80)
            {
                PlatData.InitPlatData(4, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(5, -1, plat);
            }
        }
        else
        {
            pro = Random.Range(1, 101);
            if (pro <= 40)
            {
                PlatData.InitPlatData(4, -1, plat);
            }
            else if(pro <50)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else{
                PlatData.InitPlatData(5, -1, plat);
            }
        }
    }
    /// <summary>
    /// Deep 4 to 14 picks 2 or 3 evenly; 15 to 24 gives 2, 3 or 5 at 30, 30 and 40%. From 25 on it
    /// gives 4 at 40%, 2 at 9% and 5 at 51%.
    /// </summary>
    static void GetLevel_5_plat(Plat plat, int deep)
    {
        int pro = 0;
        if (deep <= 3)
        {
            PlatData.InitPlatData(0, -1, plat);
        }
        else if (deep < 15)
        {
            pro = Random.Range(1, 101);
            if (pro <= 50)
            {
                PlatData.InitPlatData(2, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(3, -1, plat);
            }
        }
        else if (deep < 25)
        {
            pro = Random.Range(1, 101);
            if (pro <= 30)
            {
                PlatData.InitPlatData(2, -1, plat);
            }
            else if (pro <= 60)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(5, -1, plat);
            }
        }
        else
        {
            pro = Random.Range(1, 101);
            if (pro <= 40)
            {
                PlatData.InitPlatData(4, -1, plat);
            }
            else if(pro <50)
            {
                PlatData.InitPlatData(2, -1, plat);
            }
            else{
                PlatData.InitPlatData(5, -1, plat);
            }
        }
    }
    /// <summary>
    /// The bands start earlier here. Deep 1 gives 0; 2 to 4 gives 1 at 40%, else 2; 5 to 19 gives 2
    /// at 30%, 3 at 60% and (4, 0) at 10%. From 20 on it gives 4 at 50%, 3 for pro 51 to 69 (19%)
    /// and 5 at 31%.
    /// </summary>
    static void GetLevel_4_plat(Plat plat, int deep)
    {
        int pro = 0;
        if (deep <= 1)
        {
            PlatData.InitPlatData(0, -1, plat);
        }
        else if (deep < 5)
        {
            pro = Random.Range(1, 101);
            if (pro <= 40)
            {
                PlatData.InitPlatData(1, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(2, -1, plat);
            }
        }
        else if (deep < 20)
        {
            pro = Random.Range(1, 101);
            if (pro <= 30)
            {
                PlatData.InitPlatData(2, -1, plat);
            }
            else if (pro <= 90)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else
                PlatData.InitPlatData(4, 0, plat);
        }
        else
        {
            pro = Random.Range(1, 101);
            if (pro <= 50)
            {
                PlatData.InitPlatData(4, -1, plat);
            }
            else if(pro <70)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else{
                PlatData.InitPlatData(5, -1, plat);
            }
        }
    }
    /// <summary>
    /// There is no roll below deep 8: deep 1 gives 0, and 2 to 7 always give 1. Deep 8 to 19 gives
    /// 2 at 80%, else 3; from 20 on it gives 3 at 90%, else 4.
    /// </summary>
    static void GetLevel_3_plat(Plat plat, int deep)
    {
        int pro = 0;
        if (deep < 2)
        {
            PlatData.InitPlatData(0, -1, plat);
        }
        else if (deep < 8)
        {
            PlatData.InitPlatData(1, -1, plat);
        }
        else if (deep < 20)
        {
            pro = Random.Range(1, 101);
            if (pro <= 80)
            {
                PlatData.InitPlatData(2, -1, plat);
            }
            else
                PlatData.InitPlatData(3, -1, plat);
        }
        else
        {
            pro = Random.Range(1, 101);
            if (pro <= 90)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(4, -1, plat);
            }
        }
    }
    /// <summary>
    /// Deep 1 gives 0; 2 to 14 gives 1 at 70%, else 2; 15 to 24 gives 2 at 30%, 3 at 50% and (4, 0)
    /// at 20%. From 25 on it gives 2 at 30%, else 3.
    /// </summary>
    static void GetLevel_2_plat(Plat plat, int deep)
    {
        int pro = 0;
        if (deep <= 1)
        {
            PlatData.InitPlatData(0, -1, plat);
        }
        else if (deep < 15)
        {
            pro = Random.Range(1, 101);
            if (pro <= 70)
            {
                PlatData.InitPlatData(1, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(2, -1, plat);
            }
        }
        else if (deep < 25)
        {
            pro = Random.Range(1, 101);
            if (pro <= 30)
            {
                PlatData.InitPlatData(2, -1, plat);
            }
            else if (pro <= 80)
            {
                PlatData.InitPlatData(3, -1, plat);
            }
            else
                PlatData.InitPlatData(4, 0, plat);
        }
        else
        {
            pro = Random.Range(1, 101);
            if (pro <= 30)
            {
                PlatData.InitPlatData(2, -1, plat);
            }
            else
            {
                PlatData.InitPlatData(3, -1, plat);
            }
        }
    }
    /// <summary>
    /// Unlike the other tables, this one passes 0 as the second argument and calls no random roll.
    /// </summary>
    static void GetLevel_1_plat(Plat plat, int deep)
    {
        int pro = 0;
        if (deep < 5)
        {
            if (pro < 40)
            {
                PlatData.InitPlatData(0, 0, plat);
            }
            else
            {
                PlatData.InitPlatData(1, 0, plat);
            }
        }
        else
        {
            if (pro < 30)
                PlatData.InitPlatData(1, 0, plat);
            else
                PlatData.InitPlatData(2, 0, plat);
        }
    }

    /// <summary>
    /// Every deep above 0 gets (0, -1).
    /// </summary>
    static void GetLevel_0_plat(Plat plat, int deep)
    {
        PlatData.InitPlatData(0, -1, plat);
    }

}
