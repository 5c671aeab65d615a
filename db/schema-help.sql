-- Tables of the help area: the process manual tables the tutorial update writes
-- (Help/cTutorialProcessManualDs.cs) and the link list.

CREATE TABLE dbo.tPMFolder (
    id serial PRIMARY KEY,
    objectType integer,
    name varchar(50) NOT NULL,
    parentId integer REFERENCES dbo.tPMFolder (id),
    sequence integer
);

CREATE TABLE dbo.tPMStatus (
    id serial PRIMARY KEY,
    code varchar(50) NOT NULL,
    name varchar(100),
    description varchar(1000),
    sequence integer,
    color integer,
    discontinued integer NOT NULL DEFAULT 0,
    released integer NOT NULL DEFAULT 0
);

CREATE TABLE dbo.tPMType (
    id serial PRIMARY KEY,
    code varchar(50) NOT NULL,
    name varchar(100),
    description varchar(1000),
    sequence integer,
    color integer
);

CREATE TABLE dbo.tPM (
    id serial PRIMARY KEY,
    objectType integer,
    code varchar(50),
    name varchar(255),
    nameLong varchar(1000),
    description text,
    folderId integer REFERENCES dbo.tPMFolder (id),
    sequence integer,
    statusId integer REFERENCES dbo.tPMStatus (id),
    pmTypeId integer REFERENCES dbo.tPMType (id),
    changedBy varchar(50),
    changedOn timestamp
);

CREATE TABLE dbo.tPMAttributeCategory (
    id serial PRIMARY KEY,
    code varchar(50) NOT NULL,
    name varchar(100)
);

CREATE TABLE dbo.tPMAttributeType (
    id serial PRIMARY KEY,
    code varchar(50) NOT NULL,
    name varchar(100),
    description varchar(1000),
    dataType integer NOT NULL DEFAULT 0,
    categoryId integer REFERENCES dbo.tPMAttributeCategory (id)
);

CREATE TABLE dbo.tPMAttribute (
    id serial PRIMARY KEY,
    pmId integer NOT NULL REFERENCES dbo.tPM (id) ON DELETE CASCADE,
    attrId integer NOT NULL REFERENCES dbo.tPMAttributeType (id),
    vInt integer,
    vReal double precision,
    vString varchar(4000),
    vDateTime timestamp,
    description varchar(1000)
);

-- tPortalProgram (the portal programs of a step) is created by schema-portalpanels.sql.

-- file and web links of objects; the tutorial update's links carry keywords 'Tutorials'
CREATE TABLE IF NOT EXISTS dbo.tDwLinkList (
    id serial PRIMARY KEY,
    parentId integer,
    parentObjectType integer,
    name varchar(255),
    fileName varchar(1000),
    description varchar(1000),
    keywords varchar(255),
    info varchar(1000),
    actionFlags integer NOT NULL DEFAULT 0
);

-- the root folder of the tutorials; the update adds its folders below it
INSERT INTO dbo.tPMFolder (objectType, name) VALUES (107, 'BelvaLia Ressourcen');

-- transports and carts of a project, which the context dialog picks from (fContext.cs)
CREATE TABLE IF NOT EXISTS dbo.tWhTransport (
    id serial PRIMARY KEY,
    projectId integer,
    name varchar(255)
);

CREATE TABLE IF NOT EXISTS dbo.tCart (
    id serial PRIMARY KEY,
    parentId integer,
    parentObjectType integer,
    name varchar(255)
);
