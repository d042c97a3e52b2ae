-- Older portal (036): the "Users" table of Mono's own SQLite membership provider
-- (System.Web.Security.SqliteMembershipProvider, connection LocalSqliteServer of Mono's machine.config:
-- App_Data/aspnetdb.sqlite), used by the Account pages (Register, Login, ChangePassword). Columns as the
-- provider's statements name them. scripts/oldportal-site.sh layout creates the file from this script.
CREATE TABLE IF NOT EXISTS "Users" (
    "pId" Char(36) NOT NULL PRIMARY KEY,
    "Username" VarChar(255) NOT NULL,
    "ApplicationName" VarChar(255) NOT NULL,
    "Email" VarChar(128) NOT NULL,
    "Comment" VarChar(128),
    "Password" VarChar(255) NOT NULL,
    "PasswordQuestion" VarChar(255),
    "PasswordAnswer" VarChar(255),
    "IsApproved" Bit,
    "LastActivityDate" DateTime,
    "LastLoginDate" DateTime,
    "LastPasswordChangedDate" DateTime,
    "CreationDate" DateTime,
    "IsLockedOut" Bit,
    "LastLockedOutDate" DateTime,
    "FailedPasswordAttemptCount" Integer,
    "FailedPasswordAttemptWindowStart" DateTime,
    "FailedPasswordAnswerAttemptCount" Integer,
    "FailedPasswordAnswerAttemptWindowStart" DateTime
);
