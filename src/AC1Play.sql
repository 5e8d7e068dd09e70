-- The launcher's database (MariaDB or MySQL): load it with `mysql < src/AC1Play.sql`.
CREATE DATABASE IF NOT EXISTS app_logs_db CHARACTER SET utf8mb4;
USE app_logs_db;

-- One row per player's machine, saved by the Online button; CONN is "yyyy-MM-dd HH:mm:ss".
CREATE TABLE IF NOT EXISTS AC1LOGS (
    UID VARCHAR(64) NOT NULL PRIMARY KEY,
    CPU TEXT,
    RAM TEXT,
    VGA TEXT,
    DISK TEXT,
    IPV4 VARCHAR(64),
    CONN VARCHAR(19),
    USER VARCHAR(255)
);

-- One row: the download links, the newest version of the launcher and the message shown at start.
CREATE TABLE IF NOT EXISTS AC1INFO (
    LINK_AOE TEXT,
    LINK_CS1 TEXT,
    LINK_APP TEXT,
    LINK_VPN TEXT,
    VERSION VARCHAR(32),
    MESSAGE TEXT
);

CREATE USER IF NOT EXISTS 'ac1play'@'localhost' IDENTIFIED BY 'ac1play';
GRANT ALL PRIVILEGES ON app_logs_db.* TO 'ac1play'@'localhost';
