-- Tables read by ClientApiTokenRepository, ClientApiProfileRepository and ClientApiPermissionRepository.
CREATE TABLE tblClientApiProfile (
    ClientApiProfile_intProfileID int NOT NULL PRIMARY KEY,
    ClientApiProfile_strName nvarchar(100) NOT NULL
);

CREATE TABLE tblClientApiToken (
    ClientApiToken_strToken nvarchar(100) NOT NULL PRIMARY KEY,
    ClientApiToken_strDescription nvarchar(255) NULL,
    ClientApiProfile_intProfileID int NOT NULL REFERENCES tblClientApiProfile (ClientApiProfile_intProfileID)
);

CREATE TABLE tblClientApiPermission (
    ClientApiPermission_intPermissionID int NOT NULL PRIMARY KEY,
    ClientApiPermission_strName nvarchar(100) NOT NULL,
    ClientApiPermission_strType nvarchar(20) NOT NULL
);

CREATE TABLE tblClientApiProfilePermission (
    ClientApiProfile_intProfileID int NOT NULL REFERENCES tblClientApiProfile (ClientApiProfile_intProfileID),
    ClientApiPermission_intPermissionID int NOT NULL REFERENCES tblClientApiPermission (ClientApiPermission_intPermissionID),
    PRIMARY KEY (ClientApiProfile_intProfileID, ClientApiPermission_intPermissionID)
);
