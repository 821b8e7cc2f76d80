using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using LitJson;
using UnityEngine;
using Xunit;

// The design tables as the start loads them: the shipped SQL turned into the two databases, read
// through bsDataTempletPool into its lists and the config registry, and the banned-word check.
public class DataTests
{
	// A fresh engine root holding the databases where DbReaderMgr looks: the game data in the
	// downloaded bundle's folder, the banned words in persistentDataPath itself.
	internal static void FreshTables()
	{
		UnityHost.Reset();
		UnityHost.Root = Path.Combine(Path.GetTempPath(), "tdata-" + Guid.NewGuid().ToString("N"));
		string built = Path.Combine(UnityHost.Root, "built");
		GameDataFiles.Build(Path.Combine(AppContext.BaseDirectory, "Data"), built);
		string bundle = Path.Combine(Application.persistentDataPath, "ssm", "ResourcesBundles", "db");
		Directory.CreateDirectory(bundle);
		File.Move(Path.Combine(built, "bsBaseGameData.db"), Path.Combine(bundle, "bsBaseGameData.db"));
		File.Move(Path.Combine(built, "BanWords.db"), Path.Combine(Application.persistentDataPath, "BanWords.db"));
		// The tables live in process-wide singletons the game never drops (a second load would
		// add every config again), so each test starts them anew from this root.
		foreach (Type t in new[] { typeof(DbReaderMgr), typeof(bsDataTempletPool), typeof(bsConfigDB), typeof(bsResourceAndItem) })
			foreach (FieldInfo f in t.GetFields(BindingFlags.NonPublic | BindingFlags.Static))
				if (f.FieldType == t)
					f.SetValue(null, null);
	}

	[Fact]
	public void StartLoadsTheShippedTablesOnceIntoListsAndConfigs()
	{
		FreshTables();
		bsDataTempletPool pool = bsDataTempletPool.Inst;
		Assert.Equal(0, pool.linkDbError);
		// The per-frame load that follows, as HotUpdate runs it, must read no table a second time.
		float progress = -1;
		IEnumerator load = pool.loadGameIE(p => progress = p);
		for (int i = 0; i < 200 && load.MoveNext(); i++)
			UnityHost.Step();
		Assert.Equal(1f, progress);
		// Each item and item_resources row once, whatever rows ship.
		Assert.Equal(bsResourceAndItem.Ins.itemDataTplList.ConvertAll(i => i.id).Distinct().Count(), bsResourceAndItem.Ins.itemDataTplList.Count);
		Assert.Equal(100, pool.roleExpBDTplList.Count);

		// A hero, its active skill, the skill's effect and the effect's buff.
		Assert.Equal("Knight", bsIdBuildingMan.getRoleDataTpl(1001).name_od);
		bsRoleSkillConfigData skills = bsIdBuildingMan.getRoleSkillConfigDataTpl(1001);
		Assert.Equal(100101, skills.skillId1_d);
		bsSkillData skill = bsIdBuildingMan.getSkillDataTpl(skills.skillId2_d);
		Assert.Equal(new[] { "1001021" }, skill.skillEffectBeginId_od);
		bsSkillEffectData effect = bsIdBuildingMan.getSkillEffectDataTpl(int.Parse(skill.skillEffectBeginId_od[0]));
		Assert.NotNull(bsIdBuildingMan.getBuffDataTpl(effect.effectDoBuffID_od));

		// A stage of chapter 1 with its monsters and the script holding its wave.
		bsMapStageData stage = bsIdBuildingMan.getMapStageDataById(1101);
		Assert.Equal(1, stage.dependenceChapter_od);
		Assert.Equal(new[] { 2011 }, stage.enemyIdInfo_od);
		JsonData waves = JsonMapper.ToObject(bsIdBuildingMan.inst.getChapterScriptTplList(stage.stageScriptId_od).content)["WaveList"];
		Assert.Equal(2011, (int)waves[0]["RoleList"][0]["RealId"]);

		// A config parsed on its way into the registry.
		buyAndCommonCfg stamina = (buyAndCommonCfg)bsConfigDB.Ins.getConfig(7);
		Assert.Equal(60, stamina.strength_base);
		Assert.Equal(5, stamina.strength_delta);
	}

	[Fact]
	public void BannedWordIsFoundAnywhereInANameButACleanNamePasses()
	{
		FreshTables();
		Assert.False(bsIdBuildingMan.bSensitiveWord("Knight"));
		Assert.True(bsIdBuildingMan.bSensitiveWord("cheat"));
		Assert.True(bsIdBuildingMan.bSensitiveWord("Mybadword9"));
	}
}
