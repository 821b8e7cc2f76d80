-- The design tables of bsBaseGameData.db: every table and column bsDataTempletPool reads, in its read order
-- (SELECT * FROM <table>, columns by name), and the plainest rows that let the start, one player hero and
-- a tollgate of each kind run. GameDataFiles.Build turns this text into the .db file.
-- Every cell is NOT NULL (the reader's GetString throws on NULL); text columns that hold lists use
-- "0" where the parsing code needs a non-empty cell.

CREATE TABLE "mixed_config" (
    id INTEGER NOT NULL DEFAULT 0, description TEXT NOT NULL DEFAULT '', content TEXT NOT NULL DEFAULT '');
CREATE TABLE "shop" (
    id INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0, ratio INTEGER NOT NULL DEFAULT 0,
    goodsId INTEGER NOT NULL DEFAULT 0, num INTEGER NOT NULL DEFAULT 0, description TEXT NOT NULL DEFAULT '',
    icoin TEXT NOT NULL DEFAULT '', price INTEGER NOT NULL DEFAULT 0, buy_num INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "recharge" (
    id INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0, amount INTEGER NOT NULL DEFAULT 0,
    price REAL NOT NULL DEFAULT 0, ratio REAL NOT NULL DEFAULT 0, image_name TEXT NOT NULL DEFAULT '',
    description TEXT NOT NULL DEFAULT '', name TEXT NOT NULL DEFAULT '', goods_jy_no TEXT NOT NULL DEFAULT '',
    first_recharge_bonus INTEGER NOT NULL DEFAULT 0, first_recharge_description TEXT NOT NULL DEFAULT '');
CREATE TABLE "on_sale" (
    id INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '', describe TEXT NOT NULL DEFAULT '',
    original_price INTEGER NOT NULL DEFAULT 0, price INTEGER NOT NULL DEFAULT 0, discount INTEGER NOT NULL DEFAULT 0,
    reward TEXT NOT NULL DEFAULT '', open_type INTEGER NOT NULL DEFAULT 0, open_param TEXT NOT NULL DEFAULT '');
CREATE TABLE "chapter_script" (
    id INTEGER NOT NULL DEFAULT 0, content TEXT NOT NULL DEFAULT '');
CREATE TABLE "tower" (
    id INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0, team_type INTEGER NOT NULL DEFAULT 0,
    lvl_limit INTEGER NOT NULL DEFAULT 0, max_floor INTEGER NOT NULL DEFAULT 0, describe TEXT NOT NULL DEFAULT '',
    hero_type INTEGER NOT NULL DEFAULT 0, tower_type INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "tower_gate" (
    id INTEGER NOT NULL DEFAULT 0, tower_id INTEGER NOT NULL DEFAULT 0, floor INTEGER NOT NULL DEFAULT 0,
    next_floor INTEGER NOT NULL DEFAULT 0, use_sta INTEGER NOT NULL DEFAULT 0, gate_strong TEXT NOT NULL DEFAULT '',
    showRwd_id INTEGER NOT NULL DEFAULT 0, gate_script INTEGER NOT NULL DEFAULT 0, music TEXT NOT NULL DEFAULT '',
    freak_info TEXT NOT NULL DEFAULT '', time INTEGER NOT NULL DEFAULT 0, month INTEGER NOT NULL DEFAULT 0,
    gate_lvl INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "union_icon" (
    id INTEGER NOT NULL DEFAULT 0, icon TEXT NOT NULL DEFAULT '');
CREATE TABLE "union_roleExp" (
    lvl INTEGER NOT NULL DEFAULT 0, exp INTEGER NOT NULL DEFAULT 0, requestSoul3 INTEGER NOT NULL DEFAULT 0,
    requestSoul4 INTEGER NOT NULL DEFAULT 0, requestSoul5 INTEGER NOT NULL DEFAULT 0,
    giveSoulTimes INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "reward_contents" (
    id INTEGER NOT NULL DEFAULT 0, description TEXT NOT NULL DEFAULT '', data TEXT NOT NULL DEFAULT '');
CREATE TABLE "dynamic_multiplex_language" (
    key TEXT NOT NULL DEFAULT '', text TEXT NOT NULL DEFAULT '', pic TEXT NOT NULL DEFAULT '');
CREATE TABLE "Multiplex_Language" (
    id TEXT NOT NULL DEFAULT '', msg TEXT NOT NULL DEFAULT '');
CREATE TABLE "ore_activity" (
    id INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0, lvl_limit INTEGER NOT NULL DEFAULT 0,
    team_type INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '', boss_icon TEXT NOT NULL DEFAULT '',
    frame_icon TEXT NOT NULL DEFAULT '', drop_info TEXT NOT NULL DEFAULT '', fbxName TEXT NOT NULL DEFAULT '',
    Camera_Model_P TEXT NOT NULL DEFAULT '', Camera_Model_R TEXT NOT NULL DEFAULT '');
CREATE TABLE "ore_activityGate" (
    id INTEGER NOT NULL DEFAULT 0, ore_actId INTEGER NOT NULL DEFAULT 0, limit_lvl INTEGER NOT NULL DEFAULT 0,
    use_sta INTEGER NOT NULL DEFAULT 0, gate_script INTEGER NOT NULL DEFAULT 0, gate_strong TEXT NOT NULL DEFAULT '',
    copy_music TEXT NOT NULL DEFAULT '', freak_info TEXT NOT NULL DEFAULT '', time INTEGER NOT NULL DEFAULT 0,
    drop_info TEXT NOT NULL DEFAULT '');
CREATE TABLE "avatar" (
    id INTEGER NOT NULL DEFAULT 0, icon TEXT NOT NULL DEFAULT '');
CREATE TABLE "quest" (
    id INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '', food INTEGER NOT NULL DEFAULT 0,
    type INTEGER NOT NULL DEFAULT 0, level INTEGER NOT NULL DEFAULT 0, lvl_limit INTEGER NOT NULL DEFAULT 0,
    rarity INTEGER NOT NULL DEFAULT 0, race_required INTEGER NOT NULL DEFAULT 0, reward_id INTEGER NOT NULL DEFAULT 0,
    dispatch_time INTEGER NOT NULL DEFAULT 0, last_time INTEGER NOT NULL DEFAULT 0, troopNum INTEGER NOT NULL DEFAULT 0,
    successBase INTEGER NOT NULL DEFAULT 0, team_exp INTEGER NOT NULL DEFAULT 0, troop_exp INTEGER NOT NULL DEFAULT 0,
    task_required TEXT NOT NULL DEFAULT '', description TEXT NOT NULL DEFAULT '');
CREATE TABLE "ore_gate" (
    id INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0, position INTEGER NOT NULL DEFAULT 0,
    lvl_limit INTEGER NOT NULL DEFAULT 0, ore_areaId INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "ore_area" (
    id INTEGER NOT NULL DEFAULT 0, team_type INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0,
    name TEXT NOT NULL DEFAULT '', item TEXT NOT NULL DEFAULT '', num INTEGER NOT NULL DEFAULT 0,
    duration INTEGER NOT NULL DEFAULT 0, chapter_gate_id INTEGER NOT NULL DEFAULT 0,
    pro_level INTEGER NOT NULL DEFAULT 0, monster_lvl INTEGER NOT NULL DEFAULT 0, monster_name TEXT NOT NULL DEFAULT '',
    use_energy INTEGER NOT NULL DEFAULT 0, rob_num INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "task_daily" (
    id INTEGER NOT NULL DEFAULT 0, title TEXT NOT NULL DEFAULT '', level INTEGER NOT NULL DEFAULT 0,
    type INTEGER NOT NULL DEFAULT 0, req_type INTEGER NOT NULL DEFAULT 0, required TEXT NOT NULL DEFAULT '',
    param TEXT NOT NULL DEFAULT '', reward_id TEXT NOT NULL DEFAULT '', icon TEXT NOT NULL DEFAULT '',
    sources TEXT NOT NULL DEFAULT '');
CREATE TABLE "task_achieve" (
    id INTEGER NOT NULL DEFAULT 0, title TEXT NOT NULL DEFAULT '', type INTEGER NOT NULL DEFAULT 0,
    param TEXT NOT NULL DEFAULT '', reward_id TEXT NOT NULL DEFAULT '', icon TEXT NOT NULL DEFAULT '',
    required TEXT NOT NULL DEFAULT '', sources TEXT NOT NULL DEFAULT '');
CREATE TABLE "task_mainline" (
    id INTEGER NOT NULL DEFAULT 0, title TEXT NOT NULL DEFAULT '', batch INTEGER NOT NULL DEFAULT 0,
    description TEXT NOT NULL DEFAULT '', type INTEGER NOT NULL DEFAULT 0, param TEXT NOT NULL DEFAULT '',
    reward_id TEXT NOT NULL DEFAULT '', icon TEXT NOT NULL DEFAULT '', required TEXT NOT NULL DEFAULT '',
    sources TEXT NOT NULL DEFAULT '');
CREATE TABLE "workShop" (
    id INTEGER NOT NULL DEFAULT 0, itemId INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '',
    icon TEXT NOT NULL DEFAULT '', type INTEGER NOT NULL DEFAULT 0, unlock_lvl INTEGER NOT NULL DEFAULT 0,
    param1 TEXT NOT NULL DEFAULT '', param2 TEXT NOT NULL DEFAULT '', param3 TEXT NOT NULL DEFAULT '',
    param4 TEXT NOT NULL DEFAULT '', curNum INTEGER NOT NULL DEFAULT 0, curType INTEGER NOT NULL DEFAULT 0,
    itemNum INTEGER NOT NULL DEFAULT 0, weight2 INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "battle" (
    rank INTEGER NOT NULL DEFAULT 0, rank_type INTEGER NOT NULL DEFAULT 0, star INTEGER NOT NULL DEFAULT 0,
    star_type INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0, win_streak INTEGER NOT NULL DEFAULT 0,
    life_add INTEGER NOT NULL DEFAULT 0, percent_add INTEGER NOT NULL DEFAULT 0, icon TEXT NOT NULL DEFAULT '',
    level INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "role_skill" (
    role_id INTEGER NOT NULL DEFAULT 0, skill1 INTEGER NOT NULL DEFAULT 0, skill2 INTEGER NOT NULL DEFAULT 0,
    skill3 INTEGER NOT NULL DEFAULT 0, skill4 INTEGER NOT NULL DEFAULT 0, skill5 INTEGER NOT NULL DEFAULT 0,
    skill6 INTEGER NOT NULL DEFAULT 0, skill7 TEXT NOT NULL DEFAULT '', trait_id INTEGER NOT NULL DEFAULT 0,
    advanced_properties1 TEXT NOT NULL DEFAULT '', advanced_properties2 TEXT NOT NULL DEFAULT '',
    advanced_properties3 TEXT NOT NULL DEFAULT '', advanced_properties4 TEXT NOT NULL DEFAULT '',
    advanced_properties5 TEXT NOT NULL DEFAULT '', advanced_properties6 TEXT NOT NULL DEFAULT '',
    advanced_properties7 TEXT NOT NULL DEFAULT '', advanced_properties8 TEXT NOT NULL DEFAULT '',
    advanced_properties9 TEXT NOT NULL DEFAULT '', advanced_properties10 TEXT NOT NULL DEFAULT '');
CREATE TABLE "chapter_gate" (
    id INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0, diff INTEGER NOT NULL DEFAULT 0,
    cap_id INTEGER NOT NULL DEFAULT 0, gate_num INTEGER NOT NULL DEFAULT 0, team_exp INTEGER NOT NULL DEFAULT 0,
    real_exp INTEGER NOT NULL DEFAULT 0, use_energy INTEGER NOT NULL DEFAULT 0, reward_money INTEGER NOT NULL DEFAULT 0,
    gate_strong TEXT NOT NULL DEFAULT '', gate_script INTEGER NOT NULL DEFAULT 0, copy_music TEXT NOT NULL DEFAULT '',
    freak_info TEXT NOT NULL DEFAULT '', time INTEGER NOT NULL DEFAULT 0, drop_info TEXT NOT NULL DEFAULT '',
    partner TEXT NOT NULL DEFAULT '', capbox INTEGER NOT NULL DEFAULT 0, gate_type INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "chapter_activityGate" (
    id INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0, cap_item_id INTEGER NOT NULL DEFAULT 0,
    diff INTEGER NOT NULL DEFAULT 0, open_type INTEGER NOT NULL DEFAULT 0, open_param TEXT NOT NULL DEFAULT '',
    team_exp INTEGER NOT NULL DEFAULT 0, real_exp INTEGER NOT NULL DEFAULT 0, use_energy INTEGER NOT NULL DEFAULT 0,
    reward_money INTEGER NOT NULL DEFAULT 0, gate_strong TEXT NOT NULL DEFAULT '',
    gate_script INTEGER NOT NULL DEFAULT 0, copy_music TEXT NOT NULL DEFAULT '', freak_info TEXT NOT NULL DEFAULT '',
    time INTEGER NOT NULL DEFAULT 0, drop_info TEXT NOT NULL DEFAULT '');
CREATE TABLE "battle_gate" (
    id INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0, team_type INTEGER NOT NULL DEFAULT 0,
    name TEXT NOT NULL DEFAULT '', description TEXT NOT NULL DEFAULT '', gate_script INTEGER NOT NULL DEFAULT 0,
    battle_music TEXT NOT NULL DEFAULT '', time INTEGER NOT NULL DEFAULT 0, use_sta INTEGER NOT NULL DEFAULT 0,
    lvl_limit INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "chapter_item" (
    id INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0, team_type INTEGER NOT NULL DEFAULT 0,
    cap_id INTEGER NOT NULL DEFAULT 0, diff INTEGER NOT NULL DEFAULT 0, level_limit INTEGER NOT NULL DEFAULT 0,
    drop_info TEXT NOT NULL DEFAULT '', description TEXT NOT NULL DEFAULT '', boss_icon TEXT NOT NULL DEFAULT '',
    name TEXT NOT NULL DEFAULT '', background TEXT NOT NULL DEFAULT '', fbxName TEXT NOT NULL DEFAULT '',
    starbox1 INTEGER NOT NULL DEFAULT 0, starbox2 INTEGER NOT NULL DEFAULT 0, starbox3 INTEGER NOT NULL DEFAULT 0,
    Camera_Model_P TEXT NOT NULL DEFAULT '', Camera_Model_R TEXT NOT NULL DEFAULT '', size TEXT NOT NULL DEFAULT '');
CREATE TABLE "chapter_activityItem" (
    id INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0, team_type INTEGER NOT NULL DEFAULT 0,
    name TEXT NOT NULL DEFAULT '', cap TEXT NOT NULL DEFAULT '', drop_info TEXT NOT NULL DEFAULT '',
    description TEXT NOT NULL DEFAULT '', boss_icon TEXT NOT NULL DEFAULT '', frame_icon TEXT NOT NULL DEFAULT '',
    fbxName TEXT NOT NULL DEFAULT '', Camera_Model_P TEXT NOT NULL DEFAULT '', Camera_Model_R TEXT NOT NULL DEFAULT '',
    role_id INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "map_item" (
    id INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0, cap_id INTEGER NOT NULL DEFAULT 0,
    name TEXT NOT NULL DEFAULT '');
CREATE TABLE "artifact_enchant" (
    id INTEGER NOT NULL DEFAULT 0, quality INTEGER NOT NULL DEFAULT 0, attribute TEXT NOT NULL DEFAULT '',
    skill_id INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "artifact_item" (
    id INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '',
    position INTEGER NOT NULL DEFAULT 0, quality INTEGER NOT NULL DEFAULT 0, level_limit INTEGER NOT NULL DEFAULT 0,
    job_limit INTEGER NOT NULL DEFAULT 0, race_limit INTEGER NOT NULL DEFAULT 0, attribute TEXT NOT NULL DEFAULT '',
    attribute2 TEXT NOT NULL DEFAULT '', attribute3 TEXT NOT NULL DEFAULT '', attribute4 TEXT NOT NULL DEFAULT '',
    icon TEXT NOT NULL DEFAULT '', description TEXT NOT NULL DEFAULT '', sell_price INTEGER NOT NULL DEFAULT 0,
    is_visible INTEGER NOT NULL DEFAULT 0, subclass INTEGER NOT NULL DEFAULT 0, sources TEXT NOT NULL DEFAULT '',
    patch_id INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "rune_prefix" (
    id INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '',
    quality INTEGER NOT NULL DEFAULT 0, attribute TEXT NOT NULL DEFAULT '');
CREATE TABLE "rune_item" (
    id INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '',
    quality INTEGER NOT NULL DEFAULT 0, st_id INTEGER NOT NULL DEFAULT 0, position INTEGER NOT NULL DEFAULT 0,
    attribute TEXT NOT NULL DEFAULT '', icon TEXT NOT NULL DEFAULT '', description TEXT NOT NULL DEFAULT '');
CREATE TABLE "rune_suit" (
    st_id INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '', icon TEXT NOT NULL DEFAULT '',
    num INTEGER NOT NULL DEFAULT 0, param TEXT NOT NULL DEFAULT '', description TEXT NOT NULL DEFAULT '');
CREATE TABLE "item" (
    id INTEGER NOT NULL DEFAULT 0, icon TEXT NOT NULL DEFAULT '', name TEXT NOT NULL DEFAULT '',
    quality INTEGER NOT NULL DEFAULT 0, using_type INTEGER NOT NULL DEFAULT 0, using_param REAL NOT NULL DEFAULT 0,
    using_param2 TEXT NOT NULL DEFAULT '', limit_type INTEGER NOT NULL DEFAULT 0, limit_param REAL NOT NULL DEFAULT 0,
    is_visible INTEGER NOT NULL DEFAULT 0, describe TEXT NOT NULL DEFAULT '', price INTEGER NOT NULL DEFAULT 0,
    layer_count INTEGER NOT NULL DEFAULT 0, reward_id INTEGER NOT NULL DEFAULT 0, usable INTEGER NOT NULL DEFAULT 0,
    canSell INTEGER NOT NULL DEFAULT 0, sources TEXT NOT NULL DEFAULT '');
CREATE TABLE "item_resources" (
    id INTEGER NOT NULL DEFAULT 0, icon TEXT NOT NULL DEFAULT '', name TEXT NOT NULL DEFAULT '',
    price INTEGER NOT NULL DEFAULT 0, quality INTEGER NOT NULL DEFAULT 0, type INTEGER NOT NULL DEFAULT 0,
    limit_type INTEGER NOT NULL DEFAULT 0, number INTEGER NOT NULL DEFAULT 0, describe TEXT NOT NULL DEFAULT '',
    is_visible INTEGER NOT NULL DEFAULT 0, rune_type INTEGER NOT NULL DEFAULT 0, layer_count INTEGER NOT NULL DEFAULT 0,
    usable INTEGER NOT NULL DEFAULT 0, canSell INTEGER NOT NULL DEFAULT 0, using_type INTEGER NOT NULL DEFAULT 0,
    using_param INTEGER NOT NULL DEFAULT 0, sources TEXT NOT NULL DEFAULT '');
CREATE TABLE "TavernShop" (
    id INTEGER NOT NULL DEFAULT 0, real_id INTEGER NOT NULL DEFAULT 0, soul INTEGER NOT NULL DEFAULT 0,
    soul_id INTEGER NOT NULL DEFAULT 0, common_soul INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "role_exp" (
    lvl INTEGER NOT NULL DEFAULT 0, exp INTEGER NOT NULL DEFAULT 0, player_exp INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "troop_trait" (
    id INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '', type INTEGER NOT NULL DEFAULT 0,
    description TEXT NOT NULL DEFAULT '', trait_type INTEGER NOT NULL DEFAULT 0, param INTEGER NOT NULL DEFAULT 0,
    icon TEXT NOT NULL DEFAULT '');
CREATE TABLE "skill" (
    id INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '', icon TEXT NOT NULL DEFAULT '',
    skilltype INTEGER NOT NULL DEFAULT 0, spelltype INTEGER NOT NULL DEFAULT 0, targettype INTEGER NOT NULL DEFAULT 0,
    coldtime REAL NOT NULL DEFAULT 0, spelllength REAL NOT NULL DEFAULT 0, spellrange TEXT NOT NULL DEFAULT '',
    rangeparam TEXT NOT NULL DEFAULT '', effectbeginid TEXT NOT NULL DEFAULT '', effectendid TEXT NOT NULL DEFAULT '',
    classname TEXT NOT NULL DEFAULT '', autoSpell INTEGER NOT NULL DEFAULT 0, custom_param TEXT NOT NULL DEFAULT '',
    buffclear TEXT NOT NULL DEFAULT '', describe TEXT NOT NULL DEFAULT '', ai_param TEXT NOT NULL DEFAULT '',
    area_buff_id TEXT NOT NULL DEFAULT '', music_cfg TEXT NOT NULL DEFAULT '', skill_icon TEXT NOT NULL DEFAULT '',
    charge_num INTEGER NOT NULL DEFAULT 0, skill_spe_type INTEGER NOT NULL DEFAULT 0, spellWay REAL NOT NULL DEFAULT 0,
    skill_describe TEXT NOT NULL DEFAULT '', actiontype TEXT NOT NULL DEFAULT '',
    coldtimetype INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "effect" (
    id INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '', effecttarget INTEGER NOT NULL DEFAULT 0,
    functype INTEGER NOT NULL DEFAULT 0, effecttype INTEGER NOT NULL DEFAULT 0, speeffect INTEGER NOT NULL DEFAULT 0,
    sustaintime REAL NOT NULL DEFAULT 0, spellmodify REAL NOT NULL DEFAULT 0, lvlmodify TEXT NOT NULL DEFAULT '',
    buffid INTEGER NOT NULL DEFAULT 0, buff_zk TEXT NOT NULL DEFAULT '', impact_type TEXT NOT NULL DEFAULT '',
    effId_Ex INTEGER NOT NULL DEFAULT 0, param TEXT NOT NULL DEFAULT '', goodorbad INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "area_buff" (
    id INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '', art_effect TEXT NOT NULL DEFAULT '',
    area_type INTEGER NOT NULL DEFAULT 0, param TEXT NOT NULL DEFAULT '', sustain_time TEXT NOT NULL DEFAULT '',
    dot_time REAL NOT NULL DEFAULT 0, str_effect_id TEXT NOT NULL DEFAULT '', music_born TEXT NOT NULL DEFAULT '');
CREATE TABLE "buff" (
    id INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '', effectno TEXT NOT NULL DEFAULT '',
    contorltype INTEGER NOT NULL DEFAULT 0, dotspacetime REAL NOT NULL DEFAULT 0, proptype1 INTEGER NOT NULL DEFAULT 0,
    propparamtype1 INTEGER NOT NULL DEFAULT 0, propchangevalue1 TEXT NOT NULL DEFAULT '',
    proptype2 INTEGER NOT NULL DEFAULT 0, propparamtype2 INTEGER NOT NULL DEFAULT 0,
    propchangevalue2 TEXT NOT NULL DEFAULT '', proptype3 INTEGER NOT NULL DEFAULT 0,
    propparamtype3 INTEGER NOT NULL DEFAULT 0, propchangevalue3 TEXT NOT NULL DEFAULT '',
    buff_type INTEGER NOT NULL DEFAULT 0, buff_restraint TEXT NOT NULL DEFAULT '', buff_zk INTEGER NOT NULL DEFAULT 0,
    control_param_str TEXT NOT NULL DEFAULT '', control_param_float TEXT NOT NULL DEFAULT '',
    display_id INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "nickName" (
    fname TEXT NOT NULL DEFAULT '', name TEXT NOT NULL DEFAULT '');
CREATE TABLE "music" (
    name TEXT NOT NULL DEFAULT '', path TEXT NOT NULL DEFAULT '');
CREATE TABLE "plot" (
    id INTEGER NOT NULL DEFAULT 0, plot_id TEXT NOT NULL DEFAULT '');
CREATE TABLE "plot_detail" (
    id INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '', role TEXT NOT NULL DEFAULT '',
    position INTEGER NOT NULL DEFAULT 0, detail TEXT NOT NULL DEFAULT '', music TEXT NOT NULL DEFAULT '',
    role_id INTEGER NOT NULL DEFAULT 0, awake INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "func_open" (
    func TEXT NOT NULL DEFAULT '', level INTEGER NOT NULL DEFAULT 0, func_name TEXT NOT NULL DEFAULT '',
    image TEXT NOT NULL DEFAULT '');
CREATE TABLE "welfare" (
    id INTEGER NOT NULL DEFAULT 0, reward TEXT NOT NULL DEFAULT '', background TEXT NOT NULL DEFAULT '',
    role_id INTEGER NOT NULL DEFAULT 0, describe TEXT NOT NULL DEFAULT '', awake INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "boss_feature" (
    chapter_id INTEGER NOT NULL DEFAULT 0, boss_prefab TEXT NOT NULL DEFAULT '', camera_track TEXT NOT NULL DEFAULT '',
    sum_time REAL NOT NULL DEFAULT 0, bg_music TEXT NOT NULL DEFAULT '', streamer_pos TEXT NOT NULL DEFAULT '');
CREATE TABLE "battle_robot" (
    id INTEGER NOT NULL DEFAULT 0, level INTEGER NOT NULL DEFAULT 0, rank INTEGER NOT NULL DEFAULT 0,
    icon INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '');
CREATE TABLE "artifact_refine" (
    ore1 INTEGER NOT NULL DEFAULT 0, ore2 INTEGER NOT NULL DEFAULT 0, ore3 INTEGER NOT NULL DEFAULT 0,
    ore4 INTEGER NOT NULL DEFAULT 0, ore5 INTEGER NOT NULL DEFAULT 0, ore6 INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "role" (
    id INTEGER NOT NULL DEFAULT 0, name TEXT NOT NULL DEFAULT '', attack TEXT NOT NULL DEFAULT '',
    magicattack TEXT NOT NULL DEFAULT '', phydefense TEXT NOT NULL DEFAULT '', magicdefense TEXT NOT NULL DEFAULT '',
    life TEXT NOT NULL DEFAULT '', liferec TEXT NOT NULL DEFAULT '', lifeget TEXT NOT NULL DEFAULT '',
    attackspeed TEXT NOT NULL DEFAULT '', movespeed TEXT NOT NULL DEFAULT '', attackrange TEXT NOT NULL DEFAULT '',
    guardRange REAL NOT NULL DEFAULT 0, seerange REAL NOT NULL DEFAULT 0, critprob TEXT NOT NULL DEFAULT '',
    critvalue TEXT NOT NULL DEFAULT '', dodgeprob TEXT NOT NULL DEFAULT '', phydefensestrike TEXT NOT NULL DEFAULT '',
    magicdefensestrike TEXT NOT NULL DEFAULT '', cd_reduce TEXT NOT NULL DEFAULT '', quality INTEGER NOT NULL DEFAULT 0,
    attack_type INTEGER NOT NULL DEFAULT 0, role_attack_type INTEGER NOT NULL DEFAULT 0,
    fbxName TEXT NOT NULL DEFAULT '', real_id INTEGER NOT NULL DEFAULT 0, icon TEXT NOT NULL DEFAULT '',
    ai_level INTEGER NOT NULL DEFAULT 0, role_type INTEGER NOT NULL DEFAULT 0, hero_type INTEGER NOT NULL DEFAULT 0,
    qlt_up_need INTEGER NOT NULL DEFAULT 0, hero_career INTEGER NOT NULL DEFAULT 0, music_cfg TEXT NOT NULL DEFAULT '',
    health_recvpre TEXT NOT NULL DEFAULT '', star INTEGER NOT NULL DEFAULT 0, race INTEGER NOT NULL DEFAULT 0,
    awake_required TEXT NOT NULL DEFAULT '', description TEXT NOT NULL DEFAULT '', tenacity TEXT NOT NULL DEFAULT '',
    maxStar INTEGER NOT NULL DEFAULT 0, attack_magic_prop INTEGER NOT NULL DEFAULT 0,
    magic_reduce TEXT NOT NULL DEFAULT '', attackEx TEXT NOT NULL DEFAULT '',
    healthdefensestrike REAL NOT NULL DEFAULT 0, healthdefense INTEGER NOT NULL DEFAULT 0,
    crit_reduce REAL NOT NULL DEFAULT 0, hurtShield REAL NOT NULL DEFAULT 0, supperX_Idx TEXT NOT NULL DEFAULT '',
    body_size INTEGER NOT NULL DEFAULT 0, cmtStar TEXT NOT NULL DEFAULT '', fbx_size INTEGER NOT NULL DEFAULT 0,
    walk_speed INTEGER NOT NULL DEFAULT 0, recommend TEXT NOT NULL DEFAULT '', run_speed INTEGER NOT NULL DEFAULT 0);
CREATE TABLE "partner" (
    id INTEGER NOT NULL DEFAULT 0, role_id INTEGER NOT NULL DEFAULT 0, star INTEGER NOT NULL DEFAULT 0,
    level INTEGER NOT NULL DEFAULT 0, artifact TEXT NOT NULL DEFAULT '');

-- Configs (bsConfigDB ids; content is JSON but for 3 and 27). 15 is needed to build any hero,
-- 3 holds the battle's born points, 27 the PVP maps, 7 the stamina rule (delta must not be 0).
INSERT INTO mixed_config (id, description, content) VALUES
    (1, 'summonRoleCfg', '{}'),
    (3, 'bornPosCfg', '{"points":[{"id":1,"po":"10,0,4"},{"id":2,"po":"10,0,6"},{"id":3,"po":"10,0,8"},' ||
        '{"id":4,"po":"10,0,10"},{"id":5,"po":"10,0,12"},{"id":101,"po":"20,0,4"},{"id":102,"po":"20,0,6"},' ||
        '{"id":103,"po":"20,0,8"},{"id":104,"po":"20,0,10"},{"id":105,"po":"20,0,12"},' ||
        '{"id":501,"po":"10,0,20"},{"id":502,"po":"14,0,20"},{"id":503,"po":"18,0,20"},' ||
        '{"id":504,"po":"22,0,20"},{"id":505,"po":"26,0,20"},{"id":506,"po":"30,0,20"},' ||
        '{"id":507,"po":"34,0,20"},{"id":508,"po":"38,0,20"},{"id":2001,"po":"34,0,4"},' ||
        '{"id":2002,"po":"34,0,6"},{"id":2003,"po":"34,0,8"},{"id":2004,"po":"34,0,10"},' ||
        '{"id":2005,"po":"34,0,12"}]}'),
    (4, 'shilianCfg', '{"timeTrigger":[]}'),
    (5, 'battleRewardCfg', '{"deathpunish":20,"battle":{"price":1,"normal_revive":90,"fatigue_revive":30,"revive_times":3,' ||
        '"fatigue_Hurt_Role":30}}'),
    (6, 'versionCfg', '{}'),
    (7, 'buyAndCommonCfg', '{"name":{"general":{}},"sta":{"general":{"base":60,"delta":5}}}'),
    (9, 'mineCfg', '{"oreArea":{}}'),
    (10, 'paiqianCfg', '{}'),
    (12, 'pataRewardCfg', '{}'),
    (15, 'starCfg', '{"evolve":[{"qlt":1,"need":[{"need_soul":0,"need_coin":0,"attribute":0},' ||
        '{"need_soul":10,"need_coin":1000,"attribute":10}]},' ||
        '{"qlt":2,"need":[{"need_soul":0,"need_coin":0,"attribute":0},' ||
        '{"need_soul":10,"need_coin":1000,"attribute":10}]}],' ||
        '"soul":[{"star":1,"activate":10,"upgrade":0,"merge":0},' ||
        '{"star":2,"activate":0,"upgrade":20,"merge":0},{"star":3,"activate":0,"upgrade":40,"merge":0},' ||
        '{"star":4,"activate":0,"upgrade":80,"merge":0},{"star":5,"activate":0,"upgrade":160,"merge":0}],' ||
        '"growth":[{"per":0},{"per":10},{"per":20},{"per":30},{"per":40}],"exchange":[]}'),
    (19, 'guildCfg', '{}'),
    (25, 'fuwenCfg', '{"rune":[{"qlt":1,"price":10,"exp":10,"maxLevel":3,"tran":50,"levelUp":[{"levelExp":100,"levelCoin":100},' ||
        '{"levelExp":200,"levelCoin":400},{"levelExp":300,"levelCoin":900}]}]}'),
    (26, 'shengqiCfg', '{"artifact":[],"smelt":[],"refine":[]}'),
    (27, 'PVPMapCfg', 'Map_1_1');

-- Currency resource 1 and one usable item (the icon and sources cells must not be empty).
INSERT INTO item_resources (id, icon, name, price, quality, type, limit_type, number, describe, is_visible, layer_count, usable,
    canSell, sources) VALUES
    (1, 'coin', 'Coin', 0, 1, 1, 0, 0, 'Gold coins.', 1, 999999, 0, 0, '0');
-- Hero souls 20000-29999: using_type is the hero's real id.
INSERT INTO item_resources (id, icon, name, quality, type, is_visible, layer_count, using_type, sources) VALUES
    (21001, 'soul_1001', 'Knight soul', 1, 1, 1, 9999, 1001, '0'),
    (21002, 'soul_1002', 'Archer soul', 1, 1, 1, 9999, 1002, '0');
INSERT INTO item (id, icon, name, quality, using_type, using_param, using_param2, limit_type, limit_param, is_visible, describe,
    price, layer_count, reward_id, usable, canSell, sources) VALUES
    (30001, 'potion', 'Potion', 1, 0, 0, '0', 0, 0, 1, 'Restores health.', 10, 99, 0, 1, 1, '0'),
    (30002, 'exp_potion', 'Experience potion', 1, 6, 50, '0', 0, 0, 1, 'Gives a hero 50 experience.', 10, 99, 0, 1, 1, '0');

-- Player avatars 1 and 2, and 1101 (the friend list's avatar when none is set).
INSERT INTO avatar (id, icon) VALUES (1, 'avatar_1'), (2, 'avatar_2'), (1101, 'avatar_1101');
-- Seven welfare days (an experience potion each) and the first-recharge gift (id 100).
INSERT INTO welfare (id, reward, background, role_id, describe, awake)
    WITH RECURSIVE n(x) AS (SELECT 1 UNION ALL SELECT x + 1 FROM n WHERE x < 7)
    SELECT x, '{"item":[{"id":30002,"qtt":1}]}', 'welfare_bg', 0, 'Day ' || x || ' of welfare.', 0 FROM n;
INSERT INTO welfare (id, reward, background, role_id, describe, awake) VALUES
    (100, '{"diamond":60,"item":[{"id":30001,"qtt":5}]}', 'welfare_bg', 1002, 'The first-recharge gift.', 0);
-- One limited-time offer and one recharge product (purchases always answer unpaid).
INSERT INTO on_sale (id, name, describe, original_price, price, discount, reward, open_type, open_param) VALUES
    (1, 'Starter pack', 'Potions for a new player.', 12, 6, 50,
     '{"diamond":60,"item":[{"id":30002,"qtt":5}],"itemResource":[],"artifact":[]}', 0, '1');
INSERT INTO recharge (id, type, amount, price, ratio, image_name, description, name, goods_jy_no, first_recharge_bonus,
    first_recharge_description) VALUES
    (1, 1, 60, 6, 1, 'diamond_1', '60 diamonds.', 'Diamonds', 'diamond_60', 60, 'Double diamonds on the first recharge.');

-- Roles (movespeed in hundredths of a unit a second): player heroes 1001 and 1002 (also the test heroes
-- bsIdBuildingMan.inst seeds, 1001 at star 2, so their model and icon lists have a second entry for star 2 and up),
-- monster 2001 and the player's virtual role 1000000
-- (TollgateAI.CreateVirtualRole). life/attack/defences are "base,perLevel"; the other stat lists use their first
-- value; awake_required, cmtStar, liferec and health_recvpre must not be empty; magic_reduce holds 6 values and
-- attackEx 9.
INSERT INTO role (id, name, attack, magicattack, phydefense, magicdefense, life, liferec, lifeget, attackspeed, movespeed, attackrange,
    guardRange, seerange, critprob, critvalue, dodgeprob, phydefensestrike, magicdefensestrike, cd_reduce, quality, attack_type,
    role_attack_type, fbxName, real_id, icon, ai_level, role_type, hero_type, qlt_up_need, hero_career, music_cfg, health_recvpre,
    star, race, awake_required, description, tenacity, maxStar, attack_magic_prop, magic_reduce, attackEx, healthdefensestrike,
    healthdefense, crit_reduce, hurtShield, supperX_Idx, body_size, cmtStar, fbx_size, walk_speed, recommend, run_speed) VALUES
    (1001, 'Knight', '100,10', '0,0', '20,2', '20,2', '1000,100', '0', '0', '100', '400', '200',
     8, 12, '5', '150', '0', '0', '0', '0', 1, 1,
     1, 'hero_1001,hero_1001', 1001, 'hero_1001,hero_1001', 1, 3, 1, 10, 1, '0', '0',
     1, 1, '0|0', 'A sword hero.', '0', 5, 0, '0,0,0,0,0,0', '0,0,0,0,0,0,0,0,0', 0,
     0, 0, 0, '0', 1, '0', 100, 4, '0', 6),
    (1002, 'Archer', '120,12', '0,0', '10,1', '10,1', '800,80', '0', '0', '100', '400', '800',
     10, 12, '5', '150', '0', '0', '0', '0', 1, 1,
     2, 'hero_1002,hero_1002', 1002, 'hero_1002,hero_1002', 1, 3, 1, 10, 2, '0', '0',
     1, 1, '0|0', 'A bow hero.', '0', 5, 0, '0,0,0,0,0,0', '0,0,0,0,0,0,0,0,0', 0,
     0, 0, 0, '0', 1, '0', 100, 4, '0', 6),
    (2001, 'Goblin', '50,5', '0,0', '10,1', '10,1', '500,50', '0', '0', '100', '300', '200',
     8, 10, '0', '150', '0', '0', '0', '0', 1, 1,
     1, 'monster_2001', 2001, 'monster_2001', 1, 1, 1, 0, 1, '0', '0',
     1, 1, '0|0', 'A plain monster.', '0', 1, 0, '0,0,0,0,0,0', '0,0,0,0,0,0,0,0,0', 0,
     0, 0, 0, '0', 1, '0', 100, 3, '0', 5),
    (1000000, 'Player', '0,0', '0,0', '0,0', '0,0', '1,0', '0', '0', '100', '0', '0',
     0, 0, '0', '0', '0', '0', '0', '0', 1, 0,
     0, 'virtual_role', 1000000, 'player', 0, 0, 0, 0, 0, '0', '0',
     1, 0, '0|0', 'The player.', '0', 1, 0, '0,0,0,0,0,0', '0,0,0,0,0,0,0,0,0', 0,
     0, 0, 0, '0', 1, '0', 100, 0, '0', 0);

-- Copies of the rows above under the other ids the code asks for: the tutorial's (Guide tollgate) roles
-- 3071 warrior, 3072 mage, 3073 archer and monsters 3075-3079 (GuideManager), and the PVP towers 2000001
-- and 2000002 (PVPTollgate), whose life list needs a third value, the growth per team level in percent; the battle
-- test panel's default partners 1064 and 1059, the versus login panel's default partners 1035 to 1038, the test
-- tollgate's respawned enemy 3033, the waves' monster 2011 and the default tower 2000000 (MineTollgate).
CREATE TEMP TABLE role_ids (id INTEGER, src INTEGER);
INSERT INTO role_ids VALUES (3071, 1001), (3072, 1001), (3073, 1001), (3075, 2001), (3076, 2001), (3077, 2001), (3078, 2001),
    (3079, 2001), (2000001, 2001), (2000002, 2001), (1064, 1001), (1059, 1002), (3033, 1001), (2011, 2001), (2000000, 2001),
    (1035, 1001), (1036, 1002), (1037, 1001), (1038, 1002);
CREATE TEMP TABLE role_copy AS SELECT g.id AS new_id, r.* FROM role_ids g JOIN role r ON r.id = g.src;
UPDATE role_copy SET id = new_id, real_id = new_id;
ALTER TABLE role_copy DROP COLUMN new_id;
INSERT INTO role SELECT * FROM role_copy;
DROP TABLE role_copy;
UPDATE role SET name = 'Tower', life = '3000,300,5', movespeed = '0', attackrange = '8', fbxName = 'pvp_tower', icon = 'tower'
    WHERE id IN (2000001, 2000002);
UPDATE role SET name = 'Tower', life = '3000,300,5', movespeed = '0', attackrange = '8', fbxName = 'tower', icon = 'tower'
    WHERE id = 2000000;
UPDATE role SET fbxName = 'guide_role,guide_role' WHERE id BETWEEN 3071 AND 3079;
UPDATE role SET life = '4000,400' WHERE id IN (3071, 3072, 3073);

-- One slow buff (move speed, RolePropID 8, less by a percent): value lists are "base,quality,level".
INSERT INTO buff (id, name, effectno, contorltype, dotspacetime, proptype1, propparamtype1, propchangevalue1, buff_type,
    buff_restraint, buff_zk, control_param_str, control_param_float, display_id) VALUES
    (10001, 'Slow', '0', 0, 0, 8, 5, '30,0,0', 2, '0', 0, '0', '0', 0);

-- Effects: plain physical hits; the second also puts the slow buff on. lvlmodify is "base,levelPercent,perLevel".
INSERT INTO effect (id, name, effecttarget, functype, effecttype, speeffect, sustaintime, spellmodify, lvlmodify, buffid, buff_zk,
    impact_type, effId_Ex, param, goodorbad) VALUES
    (1001011, 'Hit', 1, 1, 2, 0, 0, 1, '100,0,10', 0, '0', '0', 0, '0', 2),
    (1001021, 'Slowing strike', 1, 2, 2, 0, 3, 1.5, '150,0,15', 10001, '0', '0', 0, '0', 2),
    (2001011, 'Claw', 1, 1, 2, 0, 0, 1, '50,0,5', 0, '0', '0', 0, '0', 2),
    (2000000, 'Sand', 3, 1, 2, 0, 0, 1, '500,0,0', 0, '0', '0', 0, '0', 2),
    (2000001, 'Mend', 2, 1, 3, 0, 0, 1, '100,0,10', 0, '0', '0', 0, '0', 1),
    -- A blow that knocks the hit role back (speeffect 6, MoveEffect.HitBack).
    (2001031, 'Knockback', 1, 1, 2, 6, 0, 1, '50,0,5', 0, '0', '0', 0, '0', 2);

-- An area buff: a pool of radius 3 (param) on the ground that hits the enemies in it (area_type 1) with effect 2001011
-- each second (dot_time) for 3 seconds (sustain_time); no art.
INSERT INTO area_buff (id, name, art_effect, area_type, param, sustain_time, dot_time, str_effect_id, music_born) VALUES
    (1, 'Poison pool', '', 1, '3', '3', 1, '2001011', '');

-- Skills: each hero has a normal attack (skill1) and an active skill (skill2); the boss 2001 has the three skills its
-- behaviour tree (BT_KKJS) casts. spellrange holds one range
-- type per effect and rangeparam one "params,step" group per effect ('|' between groups).
INSERT INTO skill (id, name, icon, skilltype, spelltype, targettype, coldtime, spelllength, spellrange, rangeparam, effectbeginid,
    effectendid, classname, autoSpell, custom_param, buffclear, describe, ai_param, area_buff_id, music_cfg, skill_icon,
    charge_num, skill_spe_type, spellWay, skill_describe, actiontype, coldtimetype) VALUES
    (100101, 'Slash', 'skill_100101', 1, 0, 2, 1, 2, '1', '2,0', '1001011', '0', 'SkillBase', 1, '0', '0',
     'A plain attack.', '0', '0', '0', '0', 0, 0, 0, 'A plain attack.', '0', 1),
    (100102, 'Slowing strike', 'skill_100102', 2, 1, 2, 10, 3, '1', '3,0', '1001021', '0', 'SkillBase', 0, '0', '0',
     'Hits and slows.', '0', '0', '0', '0', 0, 0, 0, 'Hits and slows.', '0', 1),
    (100201, 'Shot', 'skill_100201', 1, 0, 2, 1, 8, '1', '2,0', '1001011', '0', 'SkillCommonShoot', 1, '0', '0',
     'A plain shot.', '0', '0', '0', '0', 0, 0, 0, 'A plain shot.', '0', 1),
    (200101, 'Claw', 'skill_200101', 1, 0, 2, 1.5, 2, '1', '2,0', '2001011', '0', 'SkillBase', 1, '0', '0',
     'A plain attack.', '0', '0', '0', '0', 0, 0, 0, 'A plain attack.', '0', 1),
    (200103, 'Smash', 'skill_200103', 2, 0, 2, 8, 2, '1', '3,0', '2001031', '0', 'SkillBase', 0, '0', '0',
     'A heavy blow that knocks back.', '0', '0', '0', '0', 0, 0, 0, 'A heavy blow that knocks back.', '0', 1),
    (200104, 'Follow-up', 'skill_200104', 2, 0, 2, 8, 8, '1', '3,0', '2001011', '0', 'SkillJuDuPenTu', 0, '0', '0',
     'A shot that leaves a poison pool.', '0', '1', '0', '0', 0, 0, 0, 'A shot that leaves a poison pool.', '0', 1),
    (200105, 'Rage', 'skill_200105', 2, 0, 2, 30, 2, '1', '3,0', '2001011', '0', 'SkillBase', 0, '0', '0',
     'Strikes at low health.', '0', '0', '0', '0', 0, 0, 0, 'Strikes at low health.', '0', 1),
    -- The arena's item skills, cast by the virtual roles (PVPTollgate, PVPManager, RoleLogic, Role_PVPTower): the
    -- overtime sand hitting everyone, and the mends at a revive, at a tower's revive call and at a kill streak.
    (2000000, 'Sand', 'skill_2000000', 3, 0, 9, 0, 0, '1', '0,0', '2000000', '0', 'SkillBase', 0, '0', '0',
     'Hits everyone in overtime.', '0', '0', '0', '0', 0, 0, 0, 'Hits everyone in overtime.', '0', 1),
    (2000003, 'Rally', 'skill_2000003', 3, 0, 6, 0, 0, '1', '0,0', '2000001', '0', 'SkillBase', 0, '0', '0',
     'Mends the team at a revive.', '0', '0', '0', '0', 0, 0, 0, 'Mends the team at a revive.', '0', 1),
    (2000005, 'Corpse blood', 'skill_2000005', 3, 0, 1, 0, 0, '1', '0,0', '2000001', '0', 'SkillBase', 0, '0', '0',
     'Mends the leader after a kill streak.', '0', '0', '0', '0', 0, 0, 0, 'Mends the leader after a kill streak.', '0', 1),
    (2000006, 'Reborn', 'skill_2000006', 3, 0, 6, 0, 0, '1', '0,0', '2000001', '0', 'SkillBase', 0, '0', '0',
     'Mends a revived role.', '0', '0', '0', '0', 0, 0, 0, 'Mends a revived role.', '0', 1),
    -- The blow a virtual role strikes at the opposing leader whose shield broke (RoleLogic, bound in StateScene).
    (400001, 'Shatter', 'skill_400001', 3, 0, 2, 0, 0, '1', '2,0', '1001011', '0', 'SkillBase', 0, '0', '0',
     'Hits the leader whose shield broke.', '0', '0', '0', '0', 0, 0, 0, 'Hits the leader whose shield broke.', '0', 1),
    -- The potion a health item on the ground casts on the hero who picks it up (bsBattleItemBuilder).
    (600031, 'Potion', 'skill_600031', 3, 0, 1, 0, 0, '1', '0,0', '2000001', '0', 'SkillBase', 0, '0', '0',
     'Mends the hero who picks it up.', '0', '0', '0', '0', 0, 0, 0, 'Mends the hero who picks it up.', '0', 1),
    -- The guide heroes' active skill, cast at the press of its button (GuideManager Step5, Step8): a hit on every enemy
    -- around the hero.
    (300001, 'Whirl', 'skill_300001', 2, 1, 8, 10, 15, '3', '15,0', '1001011', '0', 'SkillBase', 0, '0', '0',
     'Hits every enemy around.', '0', '0', '0', '0', 0, 0, 0, 'Hits every enemy around.', '0', 1);

-- Experience for levels 1..100.
INSERT INTO role_exp (lvl, exp, player_exp)
    WITH RECURSIVE n(x) AS (SELECT 1 UNION ALL SELECT x + 1 FROM n WHERE x < 100) SELECT x, x * 100, x * 100 FROM n;

-- Skill setup per role: skill7 is a comma list and must not be empty; advanced_properties are "" or "type|data".
INSERT INTO role_skill (role_id, skill1, skill2, skill7) VALUES
    (1001, 100101, 100102, '0'),
    (1002, 100201, 100102, '0'),
    (2001, 200101, 0, '0');
INSERT INTO role_skill (role_id, skill1, skill2, skill7)
    SELECT g.id, s.skill1, s.skill2, s.skill7 FROM role_ids g JOIN role_skill s ON s.role_id = g.src;
UPDATE role_skill SET skill2 = 300001 WHERE role_id IN (3071, 3072, 3073);
DROP TABLE role_ids;
-- Role 2001, copied above as a plain monster, is the boss: its type and the skills of its tree.
UPDATE role SET name = 'Goblin King', role_type = 2 WHERE id = 2001;
UPDATE role_skill SET skill2 = 200103, skill3 = 200104, skill4 = 200105 WHERE role_id = 2001;

-- Level scripts: 1, of every tollgate below but the boss stage, one stage on Map_1_1 with one wave of two monsters 2011
-- that fight (AttackId 1); 2, of the boss stage, the boss 2001 alone.
INSERT INTO chapter_script (id, content) VALUES
    (1, '{"MapInfo":{"MapType":1,"StageTime":"0","PotionDrop":0,"StageSeq":"1","TimeLimit":180,"SkillId":"0"},' ||
        '"WaveList":[{"WaveId":1,"WaveType":1,"CampId":1,"CampState":1,"TipId":0,"AttackId":1,"RoleList":[' ||
        '{"RealId":2011,"Level":1,"Star":1,"Intensity":"100,100","Type":0,"Amount":2,"Interval":0.0,"IsCaptain":0,' ||
        '"AStr":"","SkillId":"0","CreatePos":"2001","CreateMode":"1","DropType":0}]}],' ||
        '"StageList":[{"StageType":1,"SceneName":"Map_1_1","StageInfo":{"InitInfo":[{"WaveId":1,"CreateType":1,' ||
        '"CreateParam":"0"}],"StartStory":"0","BattleInfo":[],"EndStory":"0"}}]}'),
    (2, '{"MapInfo":{"MapType":1,"StageTime":"0","PotionDrop":0,"StageSeq":"1","TimeLimit":180,"SkillId":"0"},' ||
        '"WaveList":[{"WaveId":1,"WaveType":1,"CampId":1,"CampState":1,"TipId":0,"AttackId":1,"RoleList":[' ||
        '{"RealId":2001,"Level":1,"Star":1,"Intensity":"100,100","Type":0,"Amount":1,"Interval":0.0,"IsCaptain":1,' ||
        '"AStr":"","SkillId":"0","CreatePos":"2001","CreateMode":"1","DropType":0}]}],' ||
        '"StageList":[{"StageType":1,"SceneName":"Map_1_1","StageInfo":{"InitInfo":[{"WaveId":1,"CreateType":1,' ||
        '"CreateParam":"0"}],"StartStory":"0","BattleInfo":[],"EndStory":"0"}}]}');

-- Chapter 1 with its stages (normal stage 1101, boss stage 1102 whose boss is the first of its freak_info, stage 1103
-- whose monsters are ten times as strong; 1111 is the stage PVP takes its script from).
-- gate_strong is "life,attack" in percent; freak_info lists "monsterId|level|star".
INSERT INTO chapter_item (id, type, team_type, cap_id, diff, level_limit, drop_info, description, boss_icon, name, background,
    fbxName, starbox1, starbox2, starbox3, Camera_Model_P, Camera_Model_R, size) VALUES
    (1, 1, 1, 1, 1, 1, '0', 'The first chapter.', 'monster_2001', 'Chapter 1', 'bg_chapter_1', 'monster_2001', 1, 1, 1,
     '0,0,0', '0,0,0', '1');
INSERT INTO chapter_gate (id, type, diff, cap_id, gate_num, team_exp, real_exp, use_energy, reward_money, gate_strong, gate_script,
    copy_music, freak_info, time, drop_info, partner, capbox, gate_type) VALUES
    (1101, 1, 1, 1, 1, 10, 10, 6, 100, '100,100', 1, 'bgm_battle', '2011|1|1', 180, '0', '0', 0, 1),
    (1102, 2, 1, 1, 2, 10, 10, 6, 100, '100,100', 2, 'bgm_battle', '2001|1|1', 180, '0', '0', 2, 2),
    (1103, 1, 1, 1, 3, 10, 10, 6, 100, '1000,1000', 1, 'bgm_battle', '2011|1|1', 180, '0', '0', 0, 1),
    (1111, 1, 1, 1, 3, 0, 0, 0, 0, '100,100', 1, 'bgm_battle', '2011|1|1', 180, '0', '0', 0, 1);
-- The chapter's boxes (reward_contents): 1, each of its three star boxes; 2, the chapter box of its boss stage 1102.
INSERT INTO reward_contents (id, description, data) VALUES
    (1, 'Star box', '{"item":[{"id":30002,"qtt":1}]}'),
    (2, 'Chapter box', '{"troop":[{"id":1002}]}');
-- The boss stage's intro (boss_feature, by tollgate id): the boss's banner and the camera's path, played 1 second
-- before the fight; streamer_pos holds no anchors.
INSERT INTO boss_feature (chapter_id, boss_prefab, camera_track, sum_time, bg_music, streamer_pos) VALUES
    (1102, 'BossFeature_2001.prefab', 'BossFeatureCamera.prefab', 1, 'bgm_battle', '0');
INSERT INTO map_item (id, type, cap_id, name) VALUES
    (1, 1, 1, 'Chapter 1');

-- Activity chapter 1 and its stage 2101 (NormalActivity, MiningArea and BossActivity tollgates).
INSERT INTO chapter_activityItem (id, type, team_type, name, cap, drop_info, description, boss_icon, frame_icon, fbxName,
    Camera_Model_P, Camera_Model_R, role_id) VALUES
    (1, 1, 1, 'Activity 1', '2101', '0', 'An activity chapter.', 'monster_2001', '0', 'monster_2001', '0,0,0', '0,0,0', 2001);
INSERT INTO chapter_activityGate (id, type, cap_item_id, diff, open_type, open_param, team_exp, real_exp, use_energy, reward_money,
    gate_strong, gate_script, copy_music, freak_info, time, drop_info) VALUES
    (2101, 1, 1, 1, 0, '0', 10, 10, 6, 100, '100,100', 1, 'bgm_battle', '2011|1|1', 180, '0');

-- Ore activity 1 and its stage 3101 (MiningAreaActivity tollgate).
INSERT INTO ore_activity (id, type, lvl_limit, team_type, name, boss_icon, frame_icon, drop_info, fbxName, Camera_Model_P, Camera_Model_R) VALUES
    (1, 1, 1, 1, 'Ore activity 1', 'monster_2001', '0', '0', 'monster_2001', '0,0,0', '0,0,0');
INSERT INTO ore_activityGate (id, ore_actId, limit_lvl, use_sta, gate_script, gate_strong, copy_music, freak_info, time, drop_info) VALUES
    (3101, 1, 1, 6, 1, '100,100', 'bgm_battle', '2011|1|1', 180, '0');

-- The mine: gate 1 holds area 1, an iron mine (ore item 500001) fought on stage 2101.
INSERT INTO ore_gate (id, type, position, lvl_limit, ore_areaId) VALUES
    (1, 1, 1, 1, 1);
INSERT INTO ore_area (id, team_type, type, name, item, num, duration, chapter_gate_id, pro_level, monster_lvl, monster_name, use_energy, rob_num) VALUES
    (1, 1, 1, 'Iron mine', '500001', 10, 3600, 2101, 0, 1, 'Goblin', 6, 1);

-- Dispatch quest 1 (an hour, one hero) and the workshop's recipes, potions of experience potions: 1 is known, 2 to be studied.
INSERT INTO quest (id, name, food, type, level, lvl_limit, rarity, race_required, reward_id, dispatch_time, last_time, troopNum,
    successBase, team_exp, troop_exp, task_required, description) VALUES
    (1, 'Scout the road', 0, 1, 1, 1, 1, 0, 0, 3600, 86400, 1, 100, 0, 0, '0', 'Scout the road.');
INSERT INTO workShop (id, itemId, name, icon, type, unlock_lvl, param1, param2, param3, param4, curNum, curType, itemNum, weight2) VALUES
    (1, 30001, 'Potion', 'potion', 1, 1, '30002,1', '0', '0', '0', 0, 0, 1, 0),
    (2, 30001, 'Potion', 'potion', 1, 1, '30002,2', '0', '0', '0', 0, 0, 1, 0);

-- Rune 1 and artifact 1 (slot 1, made up of ten fragments 40001), enchant 1 (from stone 30003). attribute is
-- "prop,type,base,perLevel".
INSERT INTO rune_item (id, type, name, quality, st_id, position, attribute, icon, description) VALUES
    (1, 1, 'Rune of might', 1, 0, 1, '1,0,10,1', 'rune_1', 'Adds attack.');
INSERT INTO artifact_item (id, type, name, position, quality, level_limit, job_limit, race_limit, attribute, attribute2, attribute3,
    attribute4, icon, description, sell_price, is_visible, subclass, sources, patch_id) VALUES
    (1, 1, 'Old sword', 1, 1, 1, 0, 0, '1,0,20,2', '0', '0', '0', 'artifact_1', 'An old sword.', 0, 1, 0, '0', 40001);
INSERT INTO artifact_enchant (id, quality, attribute, skill_id) VALUES
    (1, 1, '1,0,5,0', 0);
INSERT INTO item (id, icon, name, quality, using_type, using_param, using_param2, limit_type, limit_param, is_visible, describe,
    price, layer_count, reward_id, usable, canSell, sources) VALUES
    (30003, 'stone', 'Enchant stone', 1, 0, 0, '0', 0, 0, 1, 'Enchants an artifact.', 10, 99, 0, 0, 1, '0');
INSERT INTO item_resources (id, icon, name, quality, type, is_visible, layer_count, sources) VALUES
    (40001, 'fragment_1', 'Sword fragment', 1, 1, 1, 9999, '0');

-- Battlefield stage 4101 (BattleField tollgate) and the opponent's rank 1, by which its heroes' life grows.
INSERT INTO battle (rank, rank_type, star, star_type, type, win_streak, life_add, percent_add, icon, level) VALUES
    (1, 1, 0, 0, 0, 0, 0, 0, 'rank_1', 1);
INSERT INTO battle_gate (id, type, team_type, name, description, gate_script, battle_music, time, use_sta, lvl_limit) VALUES
    (4101, 1, 1, 'Battlefield 1', 'A battlefield.', 1, 'bgm_battle', 180, 6, 1);

-- Tower 1 and its floors 5101 and 5102 (ClimbTower tollgate).
INSERT INTO tower (id, type, team_type, lvl_limit, max_floor, describe, hero_type, tower_type) VALUES
    (1, 1, 1, 1, 2, 'The tower.', 0, 1);
INSERT INTO tower_gate (id, tower_id, floor, next_floor, use_sta, gate_strong, showRwd_id, gate_script, music, freak_info, time, month, gate_lvl) VALUES
    (5101, 1, 1, 5102, 6, '100,100', 0, 1, 'bgm_battle', '2011|1|1', 180, 0, 1),
    (5102, 1, 2, 0, 6, '150,150', 0, 1, 'bgm_battle', '2011|1|1', 180, 0, 1);
