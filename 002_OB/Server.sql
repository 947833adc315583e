-- Schema of ServerDataBase.db, run by SqLiteHelper when it creates the file.
-- SQLManager inserts by position, so each table's columns follow the order of its values there.
CREATE TABLE gameinfo (
  game_id INTEGER,
  web_id INTEGER,
  start_time TEXT,
  stage TEXT,
  round INTEGER,
  red_team_id INTEGER,
  red_team_name TEXT,
  red_team_draw TEXT,
  red_emblem TEXT,
  red_college_name TEXT,
  red_college_logo TEXT,
  red_score INTEGER,
  blue_team_id INTEGER,
  blue_team_name TEXT,
  blue_team_draw TEXT,
  blue_emblem TEXT,
  blue_college_name TEXT,
  blue_college_logo TEXT,
  blue_score INTEGER,
  winner_team INTEGER,
  win_reason TEXT,
  game_duration INTEGER
);
CREATE TABLE hpchange (
  game_id INTEGER,
  damage_id INTEGER,
  user_id INTEGER,
  game_time REAL,
  remain_hp INTEGER,
  hp_change_type INTEGER,
  remark TEXT,
  hp_change INTEGER,
  x REAL,
  y REAL,
  z REAL,
  yaw REAL
);
CREATE TABLE robotstatus (
  game_id INTEGER,
  idx INTEGER,
  game_time REAL,
  user_id INTEGER,
  x REAL,
  y REAL,
  z REAL,
  yaw REAL,
  power REAL,
  small_shooter_heat REAL,
  big_shooter_heat REAL
);
CREATE TABLE robotdeadinfo (
  game_id INTEGER,
  user_id INTEGER,
  idx INTEGER,
  game_time REAL,
  is_first_blood INTEGER,
  dead_reason INTEGER,
  by_attack INTEGER,
  by_overspeed INTEGER,
  by_overfreq INTEGER,
  by_overpower INTEGER,
  by_overheat INTEGER,
  by_moduleoffline INTEGER,
  by_punish INTEGER,
  by_kill INTEGER,
  by_crash INTEGER,
  by_wifioffline INTEGER,
  total INTEGER
);
CREATE TABLE weaponfire (
  game_id INTEGER,
  attack_id INTEGER,
  user_id INTEGER,
  remark TEXT,
  game_time REAL,
  hit_type INTEGER,
  speed REAL,
  yaw REAL,
  x REAL,
  y REAL,
  z REAL
);
CREATE TABLE punishment (
  game_id INTEGER,
  idx INTEGER,
  game_time REAL,
  punish_type INTEGER,
  team_id INTEGER,
  robot_id INTEGER
);
CREATE TABLE murder (
  game_id INTEGER,
  idx INTEGER,
  dead_time REAL,
  murder_id INTEGER,
  dead_id INTEGER,
  is_first_blood INTEGER
);
CREATE TABLE buff (
  game_id INTEGER,
  idx INTEGER,
  robot_id INTEGER,
  game_time REAL,
  buff_key TEXT,
  is_add INTEGER
);
CREATE TABLE upgrade (
  game_id INTEGER,
  idx INTEGER,
  robot_id INTEGER,
  game_time REAL,
  current_level INTEGER
);
CREATE TABLE robotresultdata (
  game_id INTEGER,
  robot_id INTEGER,
  robot_type INTEGER,
  cur_hp INTEGER,
  max_hp INTEGER,
  is_connected INTEGER,
  dead_reason INTEGER,
  be_hited_val INTEGER,
  shoot_num INTEGER,
  kill_num INTEGER,
  dead_num INTEGER,
  reborn_num INTEGER,
  cur_level INTEGER,
  assist_num INTEGER,
  small_hit_num INTEGER,
  big_hit_num INTEGER,
  hit_base_bullet_num INTEGER,
  hit_base_golf_num INTEGER,
  warning2 INTEGER,
  warning3 INTEGER
);
CREATE TABLE teamresultData (
  game_id INTEGER,
  team_id INTEGER,
  score INTEGER,
  current_hp INTEGER,
  total_hp INTEGER,
  warning1 INTEGER,
  warning2 INTEGER,
  kill_count INTEGER,
  small_rune_count INTEGER,
  big_rune_count INTEGER,
  hits INTEGER,
  team_web_id INTEGER,
  shoot_num INTEGER,
  reborn_num INTEGER,
  assist_num INTEGER,
  dead_num INTEGER
);
CREATE TABLE HitSource (
  game_id INTEGER,
  idx INTEGER,
  attack_id INTEGER,
  hpchange_id INTEGER,
  game_time REAL,
  injured_robot_id INTEGER,
  damage_bullet_type INTEGER,
  attack_robot_id INTEGER
);
CREATE TABLE rfiduwb (
  game_id INTEGER,
  idx INTEGER,
  pass_time REAL,
  robot_id INTEGER,
  x REAL,
  y REAL,
  z REAL,
  yaw REAL,
  effect INTEGER,
  rfid_type INTEGER,
  sub_type INTEGER,
  card_id INTEGER
);
