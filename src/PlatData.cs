/*
 * Builds, caches and applies platform layouts, each stored under a key of the form
 * "Plat_level_index" as an array of 19 PlatPartDetail entries that say which parts are visible and
 * how they are turned and scaled. The first call to GetInstance creates a single shared instance,
 * whose constructor starts a MEC coroutine that fills the cache one layout per frame, using
 * GameManager.value.plats as the number of layouts for each level. GetPlat, GetRandomPlat and
 * InitPlatData build any missing layout on the spot through CreatePlat, so they give the same
 * result before or after the coroutine has finished. InitPlatData then copies a layout onto a Plat
 * by pairing each entry with the element of plat.parts at the same index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MEC;
using UnityEngine;

public class PlatData
{
	/// <summary>
	/// The dictionary is created before the coroutine starts. The coroutine's loop yields before
	/// its first CreatePlat, so no layout is built inside the constructor itself.
	/// </summary>
	public PlatData()
	{
		this.m_Dict = new Dictionary<string, PlatData.PlatPartDetail[]>();
		Timing.RunCoroutine(this.LoadPlat());
	}

	/// <summary>
	/// Lazy singleton with no locking. Whichever caller touches it first also starts the background
	/// loading, and InitPlatData counts as such a caller.
	/// </summary>
	public static PlatData GetInstance()
	{
		if (PlatData.m_instance == null)
		{
			PlatData.m_instance = new PlatData();
		}
		return PlatData.m_instance;
	}

	/// <summary>
	/// Spreads layout construction over frames, one step per frame. Trace with plats = {3, 7}:
	/// three frames build Plat_0_0 to Plat_0_2, the next frame only moves to level 1, seven frames
	/// build Plat_1_0 to Plat_1_6, and a final frame moves the level to 2, which ends the loop.
	/// That takes sum(plats) + plats.Length frames in all. An empty plats array ends the loop at
	/// once, and a level whose count is 0 costs one frame and builds nothing.
	/// </summary>
	private IEnumerator<float> LoadPlat()
	{
		int _level = 0;
		int _index = 0;
		// Only the array reference is captured here. Counts are re-read from it on every step, but
		// replacing GameManager.value.plats with a new array after loading starts is not seen.
		int[] _plats = GameManager.value.plats;
		while (_level < _plats.Length)
		{
			yield return Timing.WaitForOneFrame;

			// Reaching the level's count advances to the next level instead of building, and that
			// step still costs a frame.
			if (_index >= _plats[_level])
			{
				_level++;
				_index = 0;
			}
			else
			{
				// The key text must match a case in CreatePlat's switch exactly. For example,
				// level 2 and index 10 give "Plat_2_10".
				string _key = "Plat_" + _level + "_" + _index;
				this.CreatePlat(_key);
				_index++;
			}
		}
	}

	/// <summary>
	/// The single place where layouts are added to m_Dict. Both the coroutine and the on-demand
	/// lookups go through it, so a key is built at most once.
	/// </summary>
	private void CreatePlat(string key)
	{
		if (this.m_Dict == null)
		{
			this.m_Dict = new Dictionary<string, PlatData.PlatPartDetail[]>();
		}
		// Returning early for a key that is already cached stops Dictionary.Add from throwing when
		// the coroutine and a lookup ask for the same key.
		if (this.m_Dict.ContainsKey(key))
		{
			return;
		}
		// A fresh set of 19 entries (indices 0 to 18) is allocated per key, so layouts never share
		// entries. Entries that the chosen builder doesn't touch stay hidden. No builder here
		// shows indices 0 to 3.
		PlatData.PlatPartDetail[] parts = new PlatData.PlatPartDetail[]
		{
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail(),
			new PlatData.PlatPartDetail()
		};
		// The cases cover level 0 indices 0–2, level 1 indices 0–6, level 2 indices 0–17, level 3
		// indices 0–18, level 4 index 0 and level 5 indices 0–5. A key outside these falls through
		// and adds nothing. The callers' m_Dict[text] would then throw KeyNotFoundException.
		switch (key)
		{
		case "Plat_0_0":
			this.m_Dict.Add(key, this.Plat_0_0(parts));
			break;
		case "Plat_0_1":
			this.m_Dict.Add(key, this.Plat_0_1(parts));
			break;
		case "Plat_0_2":
			this.m_Dict.Add(key, this.Plat_0_2(parts));
			break;
		case "Plat_1_0":
			this.m_Dict.Add(key, this.Plat_1_0(parts));
			break;
		case "Plat_1_1":
			this.m_Dict.Add(key, this.Plat_1_1(parts));
			break;
		case "Plat_1_2":
			this.m_Dict.Add(key, this.Plat_1_2(parts));
			break;
		case "Plat_1_3":
			this.m_Dict.Add(key, this.Plat_1_3(parts));
			break;
		case "Plat_1_4":
			this.m_Dict.Add(key, this.Plat_1_4(parts));
			break;
		case "Plat_1_5":
			this.m_Dict.Add(key, this.Plat_1_5(parts));
			break;
		case "Plat_1_6":
			this.m_Dict.Add(key, this.Plat_1_6(parts));
			break;
		case "Plat_2_0":
			this.m_Dict.Add(key, this.Plat_2_0(parts));
			break;
		case "Plat_2_1":
			this.m_Dict.Add(key, this.Plat_2_1(parts));
			break;
		case "Plat_2_2":
			this.m_Dict.Add(key, this.Plat_2_2(parts));
			break;
		case "Plat_2_3":
			this.m_Dict.Add(key, this.Plat_2_3(parts));
			break;
		case "Plat_2_4":
			this.m_Dict.Add(key, this.Plat_2_4(parts));
			break;
		case "Plat_2_5":
			this.m_Dict.Add(key, this.Plat_2_5(parts));
			break;
		case "Plat_2_6":
			this.m_Dict.Add(key, this.Plat_2_6(parts));
			break;
		case "Plat_2_7":
			this.m_Dict.Add(key, this.Plat_2_7(parts));
			break;
		case "Plat_2_8":
			this.m_Dict.Add(key, this.Plat_2_8(parts));
			break;
		case "Plat_2_9":
			this.m_Dict.Add(key, this.Plat_2_9(parts));
			break;
		case "Plat_2_10":
			this.m_Dict.Add(key, this.Plat_2_10(parts));
			break;
		case "Plat_2_11":
			this.m_Dict.Add(key, this.Plat_2_11(parts));
			break;
		case "Plat_2_12":
			this.m_Dict.Add(key, this.Plat_2_12(parts));
			break;
		case "Plat_2_13":
			this.m_Dict.Add(key, this.Plat_2_13(parts));
			break;
		case "Plat_2_14":
			this.m_Dict.Add(key, this.Plat_2_14(parts));
			break;
		case "Plat_2_15":
			this.m_Dict.Add(key, this.Plat_2_15(parts));
			break;
		case "Plat_2_16":
			this.m_Dict.Add(key, this.Plat_2_16(parts));
			break;
		case "Plat_2_17":
			this.m_Dict.Add(key, this.Plat_2_17(parts));
			break;
		case "Plat_3_0":
			this.m_Dict.Add(key, this.Plat_3_0(parts));
			break;
		case "Plat_3_1":
			this.m_Dict.Add(key, this.Plat_3_1(parts));
			break;
		case "Plat_3_2":
			this.m_Dict.Add(key, this.Plat_3_2(parts));
			break;
		case "Plat_3_3":
			this.m_Dict.Add(key, this.Plat_3_3(parts));
			break;
		case "Plat_3_4":
			this.m_Dict.Add(key, this.Plat_3_4(parts));
			break;
		case "Plat_3_5":
			this.m_Dict.Add(key, this.Plat_3_5(parts));
			break;
		case "Plat_3_6":
			this.m_Dict.Add(key, this.Plat_3_6(parts));
			break;
		case "Plat_3_7":
			this.m_Dict.Add(key, this.Plat_3_7(parts));
			break;
		case "Plat_3_8":
			this.m_Dict.Add(key, this.Plat_3_8(parts));
			break;
		case "Plat_3_9":
			this.m_Dict.Add(key, this.Plat_3_9(parts));
			break;
		case "Plat_3_10":
			this.m_Dict.Add(key, this.Plat_3_10(parts));
			break;
		case "Plat_3_11":
			this.m_Dict.Add(key, this.Plat_3_11(parts));
			break;
		case "Plat_3_12":
			this.m_Dict.Add(key, this.Plat_3_12(parts));
			break;
		case "Plat_3_13":
			this.m_Dict.Add(key, this.Plat_3_13(parts));
			break;
		case "Plat_3_14":
			this.m_Dict.Add(key, this.Plat_3_14(parts));
			break;
		case "Plat_3_15":
			this.m_Dict.Add(key, this.Plat_3_15(parts));
			break;
		case "Plat_3_16":
			this.m_Dict.Add(key, this.Plat_3_16(parts));
			break;
		case "Plat_3_17":
			this.m_Dict.Add(key, this.Plat_3_17(parts));
			break;
		case "Plat_3_18":
			this.m_Dict.Add(key, this.Plat_3_18(parts));
			break;
		case "Plat_4_0":
			this.m_Dict.Add(key, this.Plat_4_0(parts));
			break;
		case "Plat_5_0":
			this.m_Dict.Add(key, this.Plat_5_0(parts));
			break;
		case "Plat_5_1":
			this.m_Dict.Add(key, this.Plat_5_1(parts));
			break;
		case "Plat_5_2":
			this.m_Dict.Add(key, this.Plat_5_2(parts));
			break;
		case "Plat_5_3":
			this.m_Dict.Add(key, this.Plat_5_3(parts));
			break;
		case "Plat_5_4":
			this.m_Dict.Add(key, this.Plat_5_4(parts));
			break;
		case "Plat_5_5":
			this.m_Dict.Add(key, this.Plat_5_5(parts));
			break;
		}
	}

	/// <summary>
	/// Unity's integer Random.Range excludes its upper bound, so a level with count 7 picks an
	/// index from 0 to 6. The level must be a valid index into GameManager.value.plats.
	/// </summary>
	public PlatData.PlatPartDetail[] GetRandomPlat(int level)
	{
		int num = GameManager.value.plats[level];
		string text = "Plat_" + level + "_" + UnityEngine.Random.Range(0, num);
		if (!this.m_Dict.ContainsKey(text))
		{
			this.CreatePlat(text);
		}
		// Returns the cached array itself, so every caller for a key shares the same entries.
		return this.m_Dict[text];
	}

	/// <summary>
	/// No range check is done on level or index. The key is built from them as given and resolved
	/// through CreatePlat if it is not cached yet.
	/// </summary>
	public PlatData.PlatPartDetail[] GetPlat(int level, int index)
	{
		string text = "Plat_" + level + "_" + index;
		if (!this.m_Dict.ContainsKey(text))
		{
			this.CreatePlat(text);
		}
		return this.m_Dict[text];
	}

	/// <summary>
	/// A negative index picks a random layout for the level, in the same way as GetRandomPlat. Any
	/// other index selects that layout directly. Because the loop runs over all 19 entries,
	/// plat.parts must hold at least 19 PlatPart objects. The method returns the same Plat it was
	/// given.
	/// </summary>
	public static Plat InitPlatData(int level, int index, Plat plat)
	{
		string text = string.Empty;
		PlatData.PlatPartDetail[] array = null;
		if (index < 0)
		{
            // Read per call, so a count changed at runtime affects which random indices can be
            // chosen from then on.
            int c = GameManager.value.plats[level];
			text = "Plat_" + level + "_" + UnityEngine.Random.Range(0, c);
			if (!PlatData.GetInstance().m_Dict.ContainsKey(text))
			{
				PlatData.GetInstance().CreatePlat(text);
			}
			array = PlatData.GetInstance().m_Dict[text];
		}
		else
		{
			text = "Plat_" + level + "_" + index;
			if (!PlatData.GetInstance().m_Dict.ContainsKey(text))
			{
				PlatData.GetInstance().CreatePlat(text);
			}
			array = PlatData.GetInstance().m_Dict[text];
		}
		// plat.name is set to the layout key only when a layout was applied.
		if (array != null)
		{
			for (int i = 0; i < array.Length; i++)
			{
				// Entry i configures part i, so the part order in the Plat must match the index
				// order used by the builders below.
				array[i].Create(plat.parts[i]);
			}
			plat.name = text;
		}
		return plat;
	}

	/// <summary>
	/// Each builder marks the listed parts visible through Show, giving them a core rotation, a
	/// scale, and a minimum and maximum rotate value. Every part it doesn't name stays hidden.
	/// Throughout the builders, parts 4 to 8 use scale 1, parts 9 to 13 and 18 use 1.02, and part
	/// 15 uses 1.
	/// </summary>
	private PlatData.PlatPartDetail[] Plat_0_0(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(90f, 1f, 0f, 0f);
		parts[8].Show(-90f, 1f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_0_1(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(-90f, 1f, 0f, 0f);
		parts[5].Show(150f, 1f, 0f, 0f);
		parts[6].Show(30f, 1f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_0_2(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(0f, 1f, 0f, 0f);
		parts[8].Show(180f, 1f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_1_0(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(90f, 1f, 0f, 0f);
		parts[8].Show(-90f, 1f, 0f, 0f);
		parts[9].Show(136f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_1_1(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(90f, 1f, 0f, 0f);
		parts[8].Show(-90f, 1f, 0f, 0f);
		parts[9].Show(0f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_1_2(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(90f, 1f, 0f, 0f);
		parts[8].Show(-90f, 1f, 0f, 0f);
		parts[9].Show(75f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_1_3(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(30f, 1f, 0f, 0f);
		parts[5].Show(150f, 1f, 0f, 0f);
		parts[6].Show(-90f, 1f, 0f, 0f);
		parts[9].Show(14f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_1_4(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(90f, 1f, 0f, 0f);
		parts[8].Show(-90f, 1f, 0f, 0f);
		parts[9].Show(75f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_1_5(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(90f, 1f, 0f, 0f);
		parts[8].Show(-90f, 1f, 0f, 0f);
		parts[9].Show(15f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_1_6(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(90f, 1f, 0f, 0f);
		parts[8].Show(-90f, 1f, 0f, 0f);
		parts[9].Show(44f, 1.02f, 0f, 0f);
		return parts;
	}

	/// <summary>
	/// From level 2 onward, parts 9 to 13 join the base parts 4 to 8. For example, Plat_2_0 shows
	/// 7, 8 and 13.
	/// </summary>
	private PlatData.PlatPartDetail[] Plat_2_0(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(0f, 1f, 0f, 0f);
		parts[8].Show(180f, 1f, 0f, 0f);
		parts[13].Show(-31f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_1(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(0f, 1f, 0f, 0f);
		parts[8].Show(180f, 1f, 0f, 0f);
		parts[13].Show(0f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_2(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(0f, 1f, 0f, 0f);
		parts[8].Show(180f, 1f, 0f, 0f);
		parts[9].Show(0f, 1.02f, 0f, 0f);
		parts[10].Show(180f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_3(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(0f, 1f, 0f, 0f);
		parts[8].Show(180f, 1f, 0f, 0f);
		parts[9].Show(46f, 1.02f, 0f, 0f);
		parts[10].Show(134f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_4(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(0f, 1f, 0f, 0f);
		parts[8].Show(180f, 1f, 0f, 0f);
		parts[9].Show(0f, 1.02f, 0f, 0f);
		parts[10].Show(134f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_5(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(0f, 1f, 0f, 0f);
		parts[8].Show(180f, 1f, 0f, 0f);
		parts[9].Show(-46f, 1.02f, 0f, 0f);
		parts[10].Show(134f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_6(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(-90f, 1f, 0f, 0f);
		parts[5].Show(150f, 1f, 0f, 0f);
		parts[6].Show(30f, 1f, 0f, 0f);
		parts[9].Show(14f, 1.02f, 0f, 0f);
		parts[10].Show(-194f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_7(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(-90f, 1f, 0f, 0f);
		parts[5].Show(150f, 1f, 0f, 0f);
		parts[6].Show(30f, 1f, 0f, 0f);
		parts[9].Show(14f, 1.02f, 0f, 0f);
		parts[10].Show(134f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_8(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(-90f, 1f, 0f, 0f);
		parts[5].Show(150f, 1f, 0f, 0f);
		parts[6].Show(30f, 1f, 0f, 0f);
		parts[9].Show(14f, 1.02f, 0f, 0f);
		parts[10].Show(-74f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_9(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(-90f, 1f, 0f, 0f);
		parts[5].Show(150f, 1f, 0f, 0f);
		parts[6].Show(30f, 1f, 0f, 0f);
		parts[9].Show(14f, 1.02f, 0f, 0f);
		parts[10].Show(30f, 1.02f, 0f, 0f);
		parts[11].Show(46f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_10(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[13].Show(121f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_11(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[13].Show(60f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_12(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[13].Show(0f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_13(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[9].Show(136f, 1.02f, 0f, 0f);
		parts[10].Show(-136f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_14(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[9].Show(75f, 1.02f, 0f, 0f);
		parts[10].Show(-136f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_15(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[9].Show(0f, 1.02f, 0f, 0f);
		parts[10].Show(-136f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_16(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[9].Show(75f, 1.02f, 0f, 0f);
		parts[10].Show(-75f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_2_17(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[9].Show(0f, 1.02f, 0f, 0f);
		parts[10].Show(-75f, 1.02f, 0f, 0f);
		return parts;
	}

	/// <summary>
	/// In Plat_3_0 to Plat_3_18, Show calls are not in index order. Since each call only writes its
	/// own entry, the call order does not matter.
	/// </summary>
	private PlatData.PlatPartDetail[] Plat_3_0(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(0f, 1f, 0f, 0f);
		parts[8].Show(180f, 1f, 0f, 0f);
		parts[13].Show(-31f, 1.02f, 0f, 0f);
		parts[9].Show(134f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_1(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(0f, 1f, 0f, 0f);
		parts[8].Show(180f, 1f, 0f, 0f);
		parts[13].Show(-31f, 1.02f, 0f, 0f);
		parts[9].Show(180f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_2(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(0f, 1f, 0f, 0f);
		parts[8].Show(180f, 1f, 0f, 0f);
		parts[13].Show(-31f, 1.02f, 0f, 0f);
		parts[9].Show(-134f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_3(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(0f, 1f, 0f, 0f);
		parts[8].Show(180f, 1f, 0f, 0f);
		parts[13].Show(0f, 1.02f, 0f, 0f);
		parts[9].Show(-134f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_4(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(0f, 1f, 0f, 0f);
		parts[8].Show(180f, 1f, 0f, 0f);
		parts[13].Show(0f, 1.02f, 0f, 0f);
		parts[9].Show(180f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_5(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(0f, 1f, 0f, 0f);
		parts[8].Show(180f, 1f, 0f, 0f);
		parts[9].Show(180f, 1.02f, 0f, 0f);
		parts[10].Show(46f, 1.02f, 0f, 0f);
		parts[11].Show(-46f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_6(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(0f, 1f, 0f, 0f);
		parts[8].Show(180f, 1f, 0f, 0f);
		parts[9].Show(-134f, 1.02f, 0f, 0f);
		parts[10].Show(46f, 1.02f, 0f, 0f);
		parts[11].Show(-46f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_7(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(30f, 1f, 0f, 0f);
		parts[5].Show(150f, 1f, 0f, 0f);
		parts[6].Show(-90f, 1f, 0f, 0f);
		parts[9].Show(14f, 1.02f, 0f, 0f);
		parts[10].Show(-74f, 1.02f, 0f, 0f);
		parts[11].Show(-194f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_8(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(30f, 1f, 0f, 0f);
		parts[5].Show(150f, 1f, 0f, 0f);
		parts[13].Show(-90f, 1.02f, 0f, 0f);
		parts[9].Show(14f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_9(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(30f, 1f, 0f, 0f);
		parts[5].Show(150f, 1f, 0f, 0f);
		parts[13].Show(-90f, 1.02f, 0f, 0f);
		parts[9].Show(46f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_10(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[13].Show(121f, 1.02f, 0f, 0f);
		parts[9].Show(-136f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_11(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[13].Show(121f, 1.02f, 0f, 0f);
		parts[9].Show(-90f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_12(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[13].Show(121f, 1.02f, 0f, 0f);
		parts[9].Show(0f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_13(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[13].Show(60f, 1.02f, 0f, 0f);
		parts[9].Show(-45f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_14(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[13].Show(60f, 1.02f, 0f, 0f);
		parts[9].Show(-136f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_15(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[13].Show(0f, 1.02f, 0f, 0f);
		parts[9].Show(-136f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_16(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[9].Show(-136f, 1.02f, 0f, 0f);
		parts[10].Show(136f, 1.02f, 0f, 0f);
		parts[11].Show(0f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_17(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[9].Show(-90f, 1.02f, 0f, 0f);
		parts[10].Show(90f, 1.02f, 0f, 0f);
		parts[11].Show(0f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_3_18(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(0f, 1f, 0f, 0f);
		parts[7].Show(-90f, 1f, 0f, 0f);
		parts[8].Show(90f, 1f, 0f, 0f);
		parts[9].Show(-136f, 1.02f, 0f, 0f);
		parts[10].Show(75f, 1.02f, 0f, 0f);
		parts[11].Show(-15f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_4_0(PlatData.PlatPartDetail[] parts)
	{
		parts[7].Show(0f, 1f, 0f, 0f);
		parts[8].Show(180f, 1f, 0f, 0f);
		parts[9].Show(-46f, 1.02f, 0f, 0f);
		parts[10].Show(-134f, 1.02f, 0f, 0f);
		parts[11].Show(46f, 1.02f, 0f, 0f);
		parts[12].Show(134f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_5_0(PlatData.PlatPartDetail[] parts)
	{
		parts[6].Show(0f, 1f, 0f, 0f);
		parts[7].Show(90f, 1f, 0f, 0f);
		parts[8].Show(-90f, 1f, 0f, 0f);
		parts[9].Show(150f, 1.02f, 0f, 0f);
		parts[10].Show(80f, 1.02f, 0f, 0f);
		parts[11].Show(10f, 1.02f, 0f, 0f);
		parts[12].Show(-55f, 1.02f, 0f, 0f);
		parts[18].Show(-115f, 1.02f, 0f, 0f);
		return parts;
	}

	/// <summary>
	/// The level 5 layouts are the first to pass a non-zero rotate range. Here part 8 is turned -90
	/// with range (-115, -75), and part 12 is turned -136 with range (-161, -121).
	/// </summary>
	private PlatData.PlatPartDetail[] Plat_5_1(PlatData.PlatPartDetail[] parts)
	{
		parts[5].Show(-45f, 1f, 0f, 0f);
		parts[6].Show(0f, 1f, 0f, 0f);
		parts[7].Show(90f, 1f, 0f, 0f);
		parts[8].Show(-90f, 1f, -115f, -75f);
		parts[9].Show(136f, 1.02f, 0f, 0f);
		parts[10].Show(60f, 1.02f, 0f, 0f);
		parts[11].Show(-60f, 1.02f, 0f, 0f);
		parts[12].Show(-136f, 1.02f, -161f, -121f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_5_2(PlatData.PlatPartDetail[] parts)
	{
		parts[6].Show(0f, 1f, 0f, 0f);
		parts[7].Show(90f, 1f, 0f, 0f);
		parts[8].Show(-90f, 1f, 0f, 0f);
		parts[9].Show(136f, 1.02f, 0f, 0f);
		// The core rotation of 60 sits inside the range (30, 80) given with it.
		parts[10].Show(60f, 1.02f, 30f, 80f);
		parts[11].Show(-60f, 1.02f, 0f, 0f);
		parts[12].Show(-136f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_5_3(PlatData.PlatPartDetail[] parts)
	{
		parts[4].Show(-90f, 1f, 0f, 0f);
		parts[7].Show(90f, 1f, 0f, 0f);
		parts[9].Show(136f, 1.02f, 0f, 0f);
		parts[10].Show(75f, 1.02f, 0f, 0f);
		parts[11].Show(-46f, 1.02f, -74f, 24f);
		parts[12].Show(-135f, 1.02f, 0f, 0f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_5_4(PlatData.PlatPartDetail[] parts)
	{
		// Here each ranged part starts at the low end of its range, as in -135 with (-135, -70)
		// and -95 with (-95, -30).
		parts[4].Show(-135f, 1f, -135f, -70f);
		parts[5].Show(0f, 1f, 0f, 0f);
		parts[7].Show(90f, 1f, 0f, 0f);
		parts[9].Show(136f, 1.02f, 0f, 0f);
		parts[10].Show(75f, 1.02f, 0f, 0f);
		parts[11].Show(-95f, 1.02f, -95f, -30f);
		parts[12].Show(-160f, 1.02f, -160f, -95f);
		return parts;
	}

	private PlatData.PlatPartDetail[] Plat_5_5(PlatData.PlatPartDetail[] parts)
	{
		parts[5].Show(0f, 1f, 0f, 0f);
		parts[7].Show(90f, 1f, 0f, 0f);
		parts[8].Show(-90f, 1f, 0f, 0f);
		parts[9].Show(136f, 1.02f, 0f, 0f);
		parts[10].Show(60f, 1.02f, 0f, 0f);
		parts[12].Show(-136f, 1.02f, 0f, 0f);
		// Part 15 is shown only in this layout, at scale 1 rather than the 1.02 used by the other
		// parts numbered 9 and up.
		parts[15].Show(15f, 1f, 0f, 0f);
		return parts;
	}

	/// <summary>
	/// The single shared instance that GetInstance creates and InitPlatData uses.
	/// </summary>
	private static PlatData m_instance;

	/// <summary>
	/// Maps each layout key to its entry array. The coroutine and the on-demand lookups fill it,
	/// and it is only ever added to. Since Create only reads an entry, one cached layout can be
	/// applied to any number of Plats. Changing an entry's fields would change every later Plat
	/// built from that key.
	/// </summary>
	private Dictionary<string, PlatData.PlatPartDetail[]> m_Dict;

	/// <summary>
	/// Describes one part of a layout. A new entry is hidden, with a zero rotate range, core
	/// rotation 0 and scale 1, until Show is called on it.
	/// </summary>
	public class PlatPartDetail
	{
		public PlatPartDetail()
		{
			this.isShow = false;
			this.rotation = Vector2.zero;
			this.coreRotation = 0f;
			this.coreScale = 1f;
		}

		/// <summary>
		/// Marks the part visible and overwrites all four values. The two range arguments are
		/// packed into one Vector2 as (min, max).
		/// </summary>
		public void Show(float coreRotation = 0f, float coreScale = 1f, float minRotateValue = 0f, float maxRotateValue = 0f)
		{
			this.isShow = true;
			this.rotation = new Vector2(minRotateValue, maxRotateValue);
			this.coreRotation = coreRotation;
			this.coreScale = coreScale;
		}

		/// <summary>
		/// Applies this entry to a scene part. SetActive runs first, so hidden entries switch their
		/// part off. They then return before touching anything else, which leaves that part's other
		/// values as they were.
		/// </summary>
		public void Create(PlatPart part)
		{
			part.gameObject.SetActive(this.isShow);
			if (!this.isShow)
			{
				return;
			}
			part.rotation = this.rotation;
			// The core rotation becomes a rotation about the Y axis only. For example, 90 gives
			// (0, 90, 0).
			part.coreRotation = new Vector3(0f, this.coreRotation, 0f);
			// The scale is applied uniformly, so 1.02 gives (1.02, 1.02, 1.02).
			part.coreScale = Vector3.one * this.coreScale;
			// Init is called only after the rotate range, rotation and scale have all been
			// assigned to the part.
			part.Init();
		}

		public bool isShow;

		public Vector2 rotation;

		public float coreRotation;

		public float coreScale;
	}
}
