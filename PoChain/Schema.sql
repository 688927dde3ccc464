-- Stands in for the original main SQLite database (App.config DbFileName2): its tables and seed rows.
CREATE TABLE IF NOT EXISTS tb_device_history_info_new (
    id TEXT PRIMARY KEY,
    data_name TEXT,
    model TEXT,
    device_sn TEXT,
    Sn_s TEXT,
    Model_no_s TEXT,
    record_interval TEXT,
    sample_interval TEXT,
    start_mode TEXT,
    stop_mode TEXT,
    version_number TEXT,
    start_delay TEXT,
    time_zone TEXT,
    zonem TEXT,
    stroke_code TEXT,
    stroke_desc TEXT,
    stroke_title TEXT,
    Trip_no_s TEXT,
    Trip_des_s TEXT,
    Title_s TEXT,
    device_status TEXT,
    status TEXT,
    bat_status TEXT,
    first_record_time DATETIME,
    last_record_time DATETIME,
    start_time TEXT,
    last_time TEXT,
    record_count TEXT,
    sample_points TEXT,
    sample_points_max TEXT,
    duration TEXT,
    ltxtElapsedTime TEXT,
    ltxtStopModeSet TEXT,
    fw_ver TEXT,
    is_sign TEXT,
    is_alarm TEXT,
    ViuserID TEXT DEFAULT ''
);
CREATE TABLE IF NOT EXISTS tb_device_channel_info (
    id TEXT PRIMARY KEY,
    info_id TEXT,
    channel_no TEXT,
    channel_name TEXT,
    channel_alias_name TEXT,
    unit_name TEXT,
    alarmlimit_high DECIMAL,
    alarmlimit_low DECIMAL,
    alarmdelay_high TEXT,
    alarmdelay_low TEXT,
    alarmtype_high TEXT,
    alarmtype_low TEXT,
    alarm_count INT,
    alarm_flag_high TEXT,
    alarm_flag_low TEXT,
    alarm_first_location_high TEXT,
    alarm_first_location_low TEXT,
    high_timeofviolations TEXT,
    low_timeofviolations TEXT,
    high_nosofviolations TEXT,
    low_nosofviolations TEXT,
    is_alarm TEXT,
    max TEXT,
    min TEXT,
    avg TEXT,
    mkt TEXT,
    nodatanum INT,
    sensor_location_pun TEXT
);
CREATE INDEX IF NOT EXISTS ix_channel_info_id ON tb_device_channel_info (info_id);
CREATE TABLE IF NOT EXISTS tb_device_history_data_new (
    id TEXT PRIMARY KEY,
    info_id TEXT,
    channel_no TEXT,
    data_time DATETIME,
    data_point TEXT
);
CREATE INDEX IF NOT EXISTS ix_data_info_channel_time ON tb_device_history_data_new (info_id, channel_no, data_time);
CREATE TABLE IF NOT EXISTS tb_device_history_marks (
    id TEXT PRIMARY KEY,
    info_id TEXT,
    Mes TEXT,
    SubNumber TEXT,
    Channel_Date TEXT,
    ChannelTransport TEXT,
    ArrayOfChannel TEXT,
    DataTime TEXT,
    unit_name TEXT,
    key TEXT
);
CREATE INDEX IF NOT EXISTS ix_marks_info_id ON tb_device_history_marks (info_id);
CREATE TABLE IF NOT EXISTS tb_device_history_sign (
    id TEXT PRIMARY KEY,
    deviceid TEXT,
    username TEXT,
    devicename TEXT,
    detailed TEXT,
    createdate TEXT,
    utc TEXT
);
CREATE TABLE IF NOT EXISTS tb_users (
    id TEXT PRIMARY KEY,
    username TEXT,
    fullname TEXT,
    password TEXT,
    position TEXT,
    type TEXT,
    status TEXT DEFAULT '1',
    ip TEXT DEFAULT '',
    remark TEXT DEFAULT '',
    ImgSrc TEXT,
    ViuserID TEXT DEFAULT '',
    create_time TEXT DEFAULT (datetime('now', 'localtime')),
    last_login_time TEXT,
    last_pwd_update_time TEXT,
    update_time TEXT
);
CREATE TABLE IF NOT EXISTS tb_userStrategy (
    id TEXT PRIMARY KEY,
    UserID TEXT,
    MaxTryToLoginCount INT,
    InactiveTimeout INT,
    PasswordExpire INT
);
CREATE TABLE IF NOT EXISTS tb_config (
    id TEXT PRIMARY KEY,
    key TEXT,
    value TEXT
);
CREATE TABLE IF NOT EXISTS tb_permission (
    id TEXT PRIMARY KEY,
    pname TEXT,
    remark TEXT,
    panote TEXT
);
CREATE TABLE IF NOT EXISTS tb_user_permission (
    id TEXT PRIMARY KEY,
    user_id TEXT,
    permission_id TEXT
);
CREATE TABLE IF NOT EXISTS tb_sign_config (
    id TEXT PRIMARY KEY,
    sign_name TEXT,
    ViuserID TEXT,
    creater TEXT,
    create_time TEXT DEFAULT (datetime('now', 'localtime')),
    remark TEXT
);
CREATE TABLE IF NOT EXISTS tb_user_sign_config (
    id TEXT PRIMARY KEY,
    user_id TEXT,
    sign_id TEXT
);
CREATE TABLE IF NOT EXISTS tb_log (
    id TEXT PRIMARY KEY,
    log_time DATETIME DEFAULT (datetime('now', 'localtime')),
    log_user_name TEXT,
    log_action TEXT,
    log_details TEXT,
    log_level_type TEXT,
    ViuserID TEXT,
    DateTimeString TEXT
);
CREATE TABLE IF NOT EXISTS tb_Action_Logo (
    id TEXT PRIMARY KEY,
    EnglishName TEXT,
    ChinaName TEXT
);
INSERT INTO tb_config (id, key, value) VALUES ('SecurityPolicy', 'SecurityPolicy', '{"MaxTryToLoginCount":5,"InactiveTimeout":30,"PasswordExpire":90}');
INSERT INTO tb_permission (id, pname, remark, panote) VALUES
    ('1', 'SETUP_DEVICE', '设置设备', 'Setup Device'),
    ('2', 'SIGN_DATA', '签名数据', 'Sign Data'),
    ('3', 'CHANGE_OPTIONS', '更改选项', 'Change Options'),
    ('4', 'EDIT_DATA', '编辑数据', 'Edit Data'),
    ('5', 'DELETE_DATA', '删除数据', 'Delete Data'),
    ('6', 'VIEW_AUDIT_HISTORY', '查看审计追踪', 'View Audit History'),
    ('7', 'EDIT_SYSTEM_SETTINGS_DATA', '编辑系统设置', 'Edit System Settings');
INSERT INTO tb_Action_Logo (id, EnglishName, ChinaName) VALUES
    ('1', 'System Event', '系统事件'),
    ('2', 'Add User', '新增用户'),
    ('3', 'Revise User', '修改用户'),
    ('4', 'Lock User', '锁定用户'),
    ('5', 'Unlock User', '解锁用户'),
    ('6', 'Channge Password', '修改密码'),
    ('7', 'Login', '登录'),
    ('8', 'Logout', '退出登录'),
    ('9', 'New Signature', '新建签名'),
    ('10', 'Edit Meaning', '编辑签名含义'),
    ('11', 'Channge Meaning', '更改签名含义'),
    ('12', 'Delete Meaning', '删除签名含义'),
    ('13', 'Change Permissions', '更改权限'),
    ('14', 'Change Secunity Policy', '更改安全策略设置'),
    ('15', 'Change System Settings', '更改系统设置'),
    ('16', 'Configure Device', '配置设备'),
    ('17', 'Read Data', '读取数据'),
    ('18', 'Save Data', '保存数据'),
    ('19', 'Sign Data', '签名数据'),
    ('20', 'Import Data', '导入数据'),
    ('21', 'Delete Data', '删除数据'),
    ('22', 'CARLIBRAYTION', '校准'),
    ('23', 'QUICKFORMAT', '快速格式化'),
    ('24', 'Add Signature', '新增签名'),
    ('25', 'Revise Signature', '修改签名'),
    ('26', 'Delete Signature', '删除签名'),
    ('27', 'Change User Signature Available', '更改用户可用签名'),
    ('28', 'Change Security Policy', '更改安全策略'),
    ('29', 'Change Rights', '更改用户权限');
