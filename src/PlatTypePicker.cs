/*
 * Picks the kind of the next platform from its position index and a roll of 1 to 100, then hands
 * that kind, a second integer and the previous platform to PlatData.InitPlatData, which does the
 * building; nothing is returned. Each level method is a fixed table of four index bands, and each
 * band maps roll ranges to platform kinds by cumulative thresholds. The level methods differ only
 * in their band limits, thresholds and which kinds appear. level1 is the only public one and takes
 * its index and previous platform from the caller.
 */
using System;
using UnityEngine;

/// <summary>
/// Has no fields, so one instance can serve any number of picks; every call makes one fresh roll at
/// most and passes the result straight to PlatData.
/// </summary>
class PlatTypePicker
{
    public PlatTypePicker()
    {
    }


    /// <summary>
    /// Bands by index: up to 5 gives kind 0 with no roll, 6 to 14 picks kind 1 or 2, 15 to 24 picks
    /// 2, 3 or 4, and 25 upward picks 3 or 4; for example index 5 gives kind 0 and index 6 is the
    /// first to roll. _prevPlat is forwarded unchanged to every InitPlatData call.
    /// </summary>
    public void level1(int index, Plat _prevPlat)
    {
        // Stays 0 in the first band, where no roll is made and the value is never read.
        int randomValue = 0;

        // Zero and negative indices also land here, so they get kind 0 without touching the random
        // generator.
        if (index <= 5)
        {
            PlatData.InitPlatData(0, -1, _prevPlat); // First platform
        }
        else if(index < 15)
        {
            // The integer overload of Random.Range excludes its upper bound, so this yields 1 to
            // 100 and each threshold below counts values directly; a roll of 70 gives kind 1, a
            // roll of 71 gives kind 2.
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <= 70)
            {
                PlatData.InitPlatData(1, -1, _prevPlat); // Level start, 70% chance => Big platform
            }
            else
            {
                PlatData.InitPlatData(2, -1, _prevPlat); // Level start, 30% chance => small platform
            }
        }
        else if (index < 25)
        {
            // Thresholds are cumulative because each test runs only after the previous one failed:
            // 1 to 30 gives kind 2, 31 to 80 gives kind 3 (50 values), and 81 to 100 gives kind 4
            // (20 values).
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <= 30)
            {
                PlatData.InitPlatData(2, -1, _prevPlat); // 30% chance => small platform
            }
            else if (randomValue <= 80)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 50% chance => regular platform
            }
            else
            {
                // This is the only call in level1 that passes 0 as the second argument; every
                // other call here passes -1, so kind 4 in this band differs from kind 4 in the
                // last band.
                PlatData.InitPlatData(4, 0, _prevPlat); // 20& => Diamond consecutive platform
            }
        }
        else
        {
            // From index 25 on, rolls 1 to 30 give kind 3 and 31 to 100 give kind 4, with -1 as
            // the second argument.
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <= 30)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 30% chance => regular platform
            }
            else
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 70% chance => Diamond platform
            }
        }
    }

    /// <summary>
    /// Uses the same band limits as level1 (5, 15, 25) but splits the second band evenly between
    /// kinds 1 and 2 and favours kind 3 later.
    /// </summary>
    private void level2()
    {
        int index = 0;

        Plat _prevPlat = null;

        int randomValue = 0;

        if (index <= 5)
        {
            PlatData.InitPlatData(0, -1, _prevPlat); // First platform
        }
        else if (index < 15)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <= 50)
            {
                PlatData.InitPlatData(1, -1, _prevPlat); // Level start, 50% chance => Big platform
            }
            else
            {
                PlatData.InitPlatData(2, -1, _prevPlat); // Level start, 50% chance => small platform
            }
        }
        else if (index < 25)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            // Cumulative ranges: 1 to 30 gives kind 2, 31 to 90 gives kind 3 (60 values), 91 to
            // 100 gives kind 4 with 0 as the second argument (10 values).
            if (randomValue <= 30)
            {
                PlatData.InitPlatData(2, -1, _prevPlat); // 30% chance => small platform
            }
            else if (randomValue <= 90)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 60% chance => regular platform
            }
            else
            {
                PlatData.InitPlatData(4, 0, _prevPlat); // 10% Diamond consecutive platform
            }
        }
        else
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <= 60)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 60% chance => regular platform
            }
            else
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 40% chance => Diamond platform
            }
        }
    }

    /// <summary>
    /// Differs from level2 in its band limits: the third band runs while the index is below 30, not
    /// 25. It is also the first table to use kind 5.
    /// </summary>
    private void level3()
    {
        int index = 0;

        Plat _prevPlat = null;

        int randomValue = 0;


        if (index <= 5)
        {
            PlatData.InitPlatData(0, -1, _prevPlat); // First platform
        }
        else if (index <15)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <=50)
            {
                PlatData.InitPlatData(1, -1, _prevPlat); // Level start, 50% chance => Big platform
            }
            else
            {
                PlatData.InitPlatData(2, -1, _prevPlat); // Level start, 50% chance => small platform
            }
        }
        else if(index <30)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <=30)
            {
                PlatData.InitPlatData(2, -1, _prevPlat); // 30% chance => small platform
            }
            else if (randomValue <=90)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 60% chance => regular platform
            }
            else
            {
                PlatData.InitPlatData(4, 0, _prevPlat); // 10% Diamond consecutive platform
            }
        }
        else
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            // The second test uses a strict less-than, so the ranges are 1 to 50 for kind 4, 51 to
            // 79 for kind 3 (29 values) and 80 to 100 for kind 5 (21 values); a roll of exactly 80
            // gives kind 5.
            if (randomValue <=50)
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 50% chance => Diamond platform
            }
            else if(randomValue < 80)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 30% chance => regular platform
            }
            else
            {
                PlatData.InitPlatData(5, -1, _prevPlat); // 20& => heart platform
            }
        }
    }

    /// <summary>
    /// Kind 1 does not appear here: the second band picks only between kinds 2 and 3, and kind 5
    /// enters in the third band.
    /// </summary>
    private void level4()
    {
        int index = 0;

        Plat _prevPlat = null;

        int randomValue = 0;

        if (index <= 5)
        {
            PlatData.InitPlatData(0, -1, _prevPlat); // First platform
        }
        else if (index <15)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <= 50)
            {
                PlatData.InitPlatData(2, -1, _prevPlat); // 50% chance => small platform
            }
            else
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 50% chance => regular platform
            }
        }
        else if(index <25)
        {
            // Rolls 1 to 30 give kind 2, 31 to 90 give kind 3, and 91 to 100 give kind 5.
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <= 30)
            {
                PlatData.InitPlatData(2, -1, _prevPlat); // 30% chance => small platform
            }
            else if (randomValue <= 90)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 60% chance => regular platform
            }
            else
            {
                PlatData.InitPlatData(5, -1, _prevPlat); // 10% chance => heart platform
            }
        }
        else
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            // With the strict less-than on the second test, rolls 1 to 40 give kind 4, 41 to 59
            // give kind 2 (19 values) and 60 to 100 give kind 5 (41 values).
            if (randomValue <= 40)
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 40% chance => Diamond platform
            }
            else if(randomValue < 60)
            {
                PlatData.InitPlatData(2, -1, _prevPlat); // 20% chance => small platform
            }
            else
            {
                PlatData.InitPlatData(5, -1, _prevPlat); // 40% chance => heart platform
            }
        }
    }

    /// <summary>
    /// Uses only kinds 0, 3, 4 and 5; after the opening band kinds 1 and 2 never occur, and -1 is
    /// passed as the second argument in every call.
    /// </summary>
    private void level5()
    {
        int index = 0;

        Plat _prevPlat = null;

        int randomValue = 0;

        if (index <= 5)
        {
            PlatData.InitPlatData(0, -1, _prevPlat); // First platform
        }
        else if (index <15)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <= 50)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 50% chance => regular platform
            }
            else
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 50% chance => Diamond platform
            }
        }
        else if(index <25)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            // Rolls 1 to 30 give kind 3, 31 to 80 give kind 4 (50 values), and 81 to 100 give kind
            // 5 (20 values).
            if (randomValue <= 30)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 30% chance => regular platform
            }
            else if (randomValue <= 80)
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 50% chance => Diamond platform
            }
            else
            {
                PlatData.InitPlatData(5, -1, _prevPlat); // 20& => heart platform
            }
        }
        else
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            // Rolls 1 to 40 give kind 4, 41 to 49 give kind 3 (9 values, because of the strict
            // less-than), and 50 to 100 give kind 5 (51 values).
            if (randomValue <= 40)
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 40% chance => Diamond 
            }
            else if(randomValue < 50)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 10% chance => regular platform
            }
            else
            {
                PlatData.InitPlatData(5, -1, _prevPlat); // 50% chance => heart platform
            }
        }
    }

    /// <summary>
    /// Same band limits as level5, but the third band brings kind 2 back for low rolls and gives
    /// kind 5 most of the remaining range.
    /// </summary>
    private void level6()
    {
        int index = 0;

        Plat _prevPlat = null;

        int randomValue = 0;


        if (index <= 5)
        {
            PlatData.InitPlatData(0, -1, _prevPlat); // First platform
        }
        else if (index <15)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <= 50)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 50% chance => regular platform
            }
            else
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 50% chance => Diamond platform
            }
        }
        else if(index <25)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            // Rolls 1 to 30 give kind 2, 31 to 40 give kind 4 (10 values), and 41 to 100 give kind
            // 5 (60 values).
            if (randomValue <= 30)
            {
                PlatData.InitPlatData(2, -1, _prevPlat); // 30% chance => small platform
            }
            else if (randomValue <= 40)
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 10% chance => Diamond platform
            }
            else
            {
                PlatData.InitPlatData(5, -1, _prevPlat); // 60% chance => heart platform
            }
        }
        else
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            // Rolls 1 to 20 give kind 4, 21 to 29 give kind 3 (9 values), and 30 to 100 give kind
            // 5 (71 values).
            if (randomValue <= 20)
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 20% chance => Diamond 
            }
            else if(randomValue < 30)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 10% chance => regular platform
            }
            else
            {
                PlatData.InitPlatData(5, -1, _prevPlat); // 70% chance => heart platform
            }
        }
    }

    /// <summary>
    /// The third band is a plain even split with no middle range: 1 to 50 gives kind 4, 51 to 100
    /// gives kind 5.
    /// </summary>
    private void level7()
    {
        int index = 0;

        Plat _prevPlat = null;

        int randomValue = 0;

        if (index <= 5)
        {
            PlatData.InitPlatData(0, -1, _prevPlat); // First platform
        }
        else if (index <15)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <= 50)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 50% chance => Regular platform
            }
            else
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 50% chance => Diamond
            }
        }
        else if(index <25)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <= 50)
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 50% chance => Diamond
            }
            else
            {
                PlatData.InitPlatData(5, -1, _prevPlat); // 50% chance => heart platform
            }
        }
        else
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            // Rolls 1 to 20 give kind 4, 21 to 39 give kind 3 (19 values), and 40 to 100 give kind
            // 5 (61 values).
            if (randomValue <= 20)
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 20% chance => Diamond 
            }
            else if(randomValue < 40)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 20% chance => regular platform
            }
            else
            {
                PlatData.InitPlatData(5, -1, _prevPlat); // 60% chance => heart platform
            }
        }
    }

    /// <summary>
    /// Same second band as level7; later bands lean further toward kind 5, and from index 25 on
    /// only kinds 4 and 5 remain.
    /// </summary>
    private void level8()
    {
        int index = 0;

        Plat _prevPlat = null;

        int randomValue = 0;

        if (index <= 5)
        {
            PlatData.InitPlatData(0, -1, _prevPlat); // First platform
        }
        else if (index <15)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <= 50)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 50% chance => Regular platform
            }
            else
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 50% chance => Diamond
            }
        }
        else if(index <25)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            // Rolls 1 to 10 give kind 3, 11 to 40 give kind 4 (30 values), and 41 to 100 give kind
            // 5 (60 values).
            if (randomValue <= 10)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 10% chance => Regular platform
            }
            else if (randomValue <= 40)
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 30% chance => Diamond
            }
            else
            {
                PlatData.InitPlatData(5, -1, _prevPlat); // 60% chance => heart platform
            }
        }
        else
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            // Two outcomes only: rolls 1 to 20 give kind 4 and 21 to 100 give kind 5.
            if (randomValue <= 20)
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 20% chance => Diamond 
            }
            else
            {
                PlatData.InitPlatData(5, -1, _prevPlat); // 80% chance => heart platform
            }
        }
    }

    /// <summary>
    /// The third band drops kind 4 entirely, choosing between kinds 3 and 5; kind 4 returns in the
    /// last band.
    /// </summary>
    private void level9()
    {
        int index = 0;

        Plat _prevPlat = null;

        int randomValue = 0;

        if (index <= 5)
        {
            PlatData.InitPlatData(0, -1, _prevPlat); // First platform
        }
        else if (index <15)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <= 50)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 50% chance => Regular platform
            }
            else
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 50% chance => Diamond
            }
        }
        else if(index <25)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            // Rolls 1 to 30 give kind 3 and 31 to 100 give kind 5.
            if (randomValue <= 30)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 30% chance => Regular platform
            }
            else
            {
                PlatData.InitPlatData(5, -1, _prevPlat); // 70% chance => heart platform
            }
        }
        else
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            // Same thresholds as the last band of level5: 1 to 40 gives kind 4, 41 to 49 gives
            // kind 3, 50 to 100 gives kind 5.
            if (randomValue <= 40)
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 40% chance => Diamond 
            }
            else if(randomValue < 50)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 10% chance => regular platform
            }
            else
            {
                PlatData.InitPlatData(5, -1, _prevPlat); // 50% chance => heart platform
            }
        }
    }

    /// <summary>
    /// After the second band only kinds 4 and 5 can occur, so kind 3 is last possible in the 6 to
    /// 14 band.
    /// </summary>
    private void level10()
    {
        int index = 0;

        Plat _prevPlat = null;

        int randomValue = 0;

        if (index <= 5)
        {
            PlatData.InitPlatData(0, -1, _prevPlat); // First platform
        }
        else if (index <15)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            if (randomValue <= 50)
            {
                PlatData.InitPlatData(3, -1, _prevPlat); // 50% chance => Regular platform
            }
            else
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 50% chance => Diamond
            }
        }
        else if(index <25)
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            // Rolls 1 to 30 give kind 4 and 31 to 100 give kind 5.
            if (randomValue <= 30)
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 30% chance => Diamond
            }
            else
            {
                PlatData.InitPlatData(5, -1, _prevPlat); // 70% chance => heart platform
            }
        }
        else
        {
            randomValue = UnityEngine.Random.Range(1, 101);

            // Rolls 1 to 20 give kind 4 and 21 to 100 give kind 5, the same split as the last band
            // of level8.
            if (randomValue <= 20)
            {
                PlatData.InitPlatData(4, -1, _prevPlat); // 20% chance => Diamond 
            }
            else
            {
                PlatData.InitPlatData(5, -1, _prevPlat); // 80% chance => heart platform
            }
        }
    }
}
