-- Timesheet database schema for MariaDB, loaded by scripts/database.sh into the database
-- `timesheet`. Deleting a row that another row still uses is refused by the foreign keys,
-- except that deleting a timesheet deletes its attendance and activity entries.

CREATE TABLE `Gender` (
    GenderId TINYINT UNSIGNED NOT NULL PRIMARY KEY,
    Name VARCHAR(50) NOT NULL
) ENGINE=InnoDB;

CREATE TABLE `Role` (
    RoleId SMALLINT NOT NULL PRIMARY KEY,
    Name VARCHAR(50) NOT NULL
) ENGINE=InnoDB;

CREATE TABLE `TimesheetStatus` (
    TimesheetStatusId SMALLINT NOT NULL PRIMARY KEY,
    Name VARCHAR(50) NOT NULL
) ENGINE=InnoDB;

CREATE TABLE `Organisation` (
    OrganisationId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(100) NOT NULL,
    CreationDateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    DisabledDateTime DATETIME NULL
) ENGINE=InnoDB;

CREATE TABLE `JobCode` (
    JobCodeId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    OrganisationId INT NOT NULL,
    Code VARCHAR(50) NOT NULL,
    Name VARCHAR(100) NOT NULL,
    CreationDateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    DisabledDateTime DATETIME NULL,
    FOREIGN KEY (OrganisationId) REFERENCES `Organisation` (OrganisationId)
) ENGINE=InnoDB;

CREATE TABLE `Activity` (
    ActivityId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    JobCodeId BIGINT NOT NULL,
    Code VARCHAR(50) NOT NULL,
    Name VARCHAR(100) NOT NULL,
    CreationDateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    DisabledDateTime DATETIME NULL,
    FOREIGN KEY (JobCodeId) REFERENCES `JobCode` (JobCodeId)
) ENGINE=InnoDB;

CREATE TABLE `User` (
    UserId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmployeeId VARCHAR(50) NOT NULL,
    Email VARCHAR(255) NOT NULL,
    GenderId TINYINT UNSIGNED NOT NULL,
    RoleId SMALLINT NOT NULL,
    Firstname VARCHAR(100) NOT NULL,
    Surname VARCHAR(100) NOT NULL,
    Password VARCHAR(255) NOT NULL,
    OrganisationId INT NULL,
    ApproverUserId BIGINT NULL,
    ActivationDateTime DATETIME NULL,
    DisabledDateTime DATETIME NULL,
    CreationDateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY (Email),
    FOREIGN KEY (GenderId) REFERENCES `Gender` (GenderId),
    FOREIGN KEY (RoleId) REFERENCES `Role` (RoleId),
    FOREIGN KEY (OrganisationId) REFERENCES `Organisation` (OrganisationId),
    FOREIGN KEY (ApproverUserId) REFERENCES `User` (UserId)
) ENGINE=InnoDB;

CREATE TABLE `Timesheet` (
    TimesheetId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserId BIGINT NOT NULL,
    TimesheetStatusId SMALLINT NOT NULL,
    StatusChangerUserId BIGINT NOT NULL,
    WeekEndDate DATETIME NOT NULL,
    StatusChangeDescription VARCHAR(1000) NULL,
    CreationDateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    StatusChangeDateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    KEY (UserId, WeekEndDate),
    FOREIGN KEY (UserId) REFERENCES `User` (UserId),
    FOREIGN KEY (TimesheetStatusId) REFERENCES `TimesheetStatus` (TimesheetStatusId),
    FOREIGN KEY (StatusChangerUserId) REFERENCES `User` (UserId)
) ENGINE=InnoDB;

CREATE TABLE `TimesheetAttendanceEntry` (
    TimesheetAttendanceEntryId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    TimesheetId BIGINT NOT NULL,
    StartDateTime DATETIME NOT NULL,
    EndDateTime DATETIME NOT NULL,
    CreationDateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    FOREIGN KEY (TimesheetId) REFERENCES `Timesheet` (TimesheetId) ON DELETE CASCADE
) ENGINE=InnoDB;

CREATE TABLE `TimesheetActivityEntry` (
    TimesheetActivityEntryId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    TimesheetId BIGINT NOT NULL,
    ActivityId BIGINT NOT NULL,
    Hours DECIMAL(5,2) NOT NULL,
    Description VARCHAR(1000) NULL,
    `Date` DATETIME NOT NULL,
    CreationDateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    FOREIGN KEY (TimesheetId) REFERENCES `Timesheet` (TimesheetId) ON DELETE CASCADE,
    FOREIGN KEY (ActivityId) REFERENCES `Activity` (ActivityId)
) ENGINE=InnoDB;

-- The rows the code relies on: ids match CommonConstants.Roles and
-- TimesheetStatusManager.TimesheetStatuses.
INSERT INTO `Gender` (GenderId, Name) VALUES (1, 'Male'), (2, 'Female');
INSERT INTO `Role` (RoleId, Name) VALUES (1, 'Administrator'), (2, 'Manager'), (3, 'Standard');
INSERT INTO `TimesheetStatus` (TimesheetStatusId, Name) VALUES (1, 'Save'), (2, 'Awaiting Approval'), (3, 'Declined'), (4, 'Approved');

-- The first administrator: admin@example.com, password "password" stored as the SHA1
-- PasswordEncryptionType stores it (Base64 of the SHA1 hash).
INSERT INTO `User` (EmployeeId, Email, GenderId, RoleId, Firstname, Surname, Password, ActivationDateTime)
VALUES ('ADMIN', 'admin@example.com', 1, 1, 'System', 'Administrator', TO_BASE64(UNHEX(SHA1('password'))), CURRENT_TIMESTAMP);
