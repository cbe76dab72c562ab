-- The plainest schema that MySqlConnected's SQL runs on: the accounts it reads and writes.
CREATE DATABASE IF NOT EXISTS miniyu_db;
USE miniyu_db;
CREATE TABLE IF NOT EXISTS accounts (
  Username VARCHAR(64) NOT NULL,
  Password VARCHAR(64) NOT NULL,
  Email INT NOT NULL
);
