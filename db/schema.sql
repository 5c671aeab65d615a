-- The database of the program on PostgreSQL 15, standing in for its SQL Server database:
-- the tables the jobs read and write in their plainest working form (SQL Server bit columns as
-- integer), functions standing for the stored procedures (sp_*), for the table functions and for
-- getdate(). Loaded by tools/db.sh into a fresh database; the parts of each area follow at the end.

CREATE SCHEMA IF NOT EXISTS dbo;
SET search_path = dbo, public;
SET client_min_messages = warning;

--#region Functions of SQL Server

-- getdate(): the current local date and time
CREATE FUNCTION dbo.getdate() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT localtimestamp';

-- ROUND(float, n) as SQL Server has it for float values
CREATE FUNCTION dbo.round(double precision, integer) RETURNS double precision LANGUAGE sql IMMUTABLE
    AS 'SELECT pg_catalog.round($1::numeric, $2)::double precision';

-- The id lists of the program (cIdList.list: ids joined by commas) as tables
CREATE FUNCTION dbo.tblFromList2(list text) RETURNS TABLE (id integer) LANGUAGE sql IMMUTABLE AS $$
    SELECT CAST(trim(x) AS integer) FROM unnest(string_to_array(list, ',')) AS x WHERE trim(x) <> ''
$$;

CREATE FUNCTION dbo.tblFromListDistinct(list text) RETURNS TABLE (id integer) LANGUAGE sql IMMUTABLE AS $$
    SELECT DISTINCT CAST(trim(x) AS integer) FROM unnest(string_to_array(list, ',')) AS x WHERE trim(x) <> ''
$$;

-- A list of texts joined by commas as a table
CREATE FUNCTION dbo.stringTblFromList2(list text) RETURNS TABLE (s text) LANGUAGE sql IMMUTABLE AS $$
    SELECT trim(x) FROM unnest(string_to_array(list, ',')) AS x WHERE trim(x) <> ''
$$;

-- '+' between strings joins them as in SQL Server (NULL when one is NULL); numeric '+' is unchanged
CREATE FUNCTION dbo.textPlus(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1 || $2';
CREATE OPERATOR dbo.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = dbo.textPlus);

--#endregion

--#region Users, settings, rights, translations

CREATE TABLE dbo.tUser (
    id serial PRIMARY KEY,
    userName varchar(50) NOT NULL UNIQUE,
    userNameLong varchar(100)
);

CREATE TABLE dbo.tSettings (
    id serial PRIMARY KEY,
    userName varchar(50),
    setting integer NOT NULL,
    vInt integer,
    vString text,
    vString2 text
);

-- rights: rightsT flags (1 read, 2 insert, 4 edit, 8 delete) of a user for a right id
CREATE TABLE dbo.tUserRight (
    id serial PRIMARY KEY,
    userName varchar(50) NOT NULL,
    rightId integer NOT NULL,
    rights integer NOT NULL DEFAULT 0
);

-- translations of texts of the database (localizationTextT, id of the object, language code)
CREATE TABLE dbo.tLocalization (
    id serial PRIMARY KEY,
    textType integer NOT NULL,
    objectId integer NOT NULL,
    language varchar(10) NOT NULL,
    text varchar(1000)
);

--#endregion

--#region General attributes (tDw...)

CREATE TABLE dbo.tDwAttributeCategory (
    id serial PRIMARY KEY,
    name varchar(100),
    sequence integer
);

CREATE TABLE dbo.tDwAttributeType (
    id serial PRIMARY KEY,
    categoryId integer REFERENCES dbo.tDwAttributeCategory (id),
    code varchar(50),
    name varchar(100),
    dataType integer NOT NULL DEFAULT 0,
    sequence integer
);

CREATE TABLE dbo.tDwAttribute (
    id serial PRIMARY KEY,
    attrId integer NOT NULL REFERENCES dbo.tDwAttributeType (id),
    parentId integer,
    vString varchar(1000),
    vInt integer,
    vReal double precision,
    vDateTime timestamp
);

--#endregion

--#region Projects, contracts, services, companies

CREATE TABLE dbo.tProject (
    id serial PRIMARY KEY,
    code varchar(50),
    name varchar(255)
);

CREATE TABLE dbo.tContract (
    id serial PRIMARY KEY,
    code varchar(50) NOT NULL,
    name varchar(255)
);

CREATE TABLE dbo.tService (
    id serial PRIMARY KEY,
    code varchar(50),
    name varchar(255) NOT NULL
);

CREATE TABLE dbo.tAddrCompany (
    id serial PRIMARY KEY,
    name varchar(255),
    custCode varchar(50),
    supplierCode varchar(50)
);

CREATE TABLE dbo.tAddrAttributeType (
    id serial PRIMARY KEY,
    code varchar(50),
    name varchar(100),
    dataType integer NOT NULL DEFAULT 0
);

CREATE TABLE dbo.tAddrAttribute (
    id serial PRIMARY KEY,
    attrId integer NOT NULL REFERENCES dbo.tAddrAttributeType (id),
    companyId integer NOT NULL REFERENCES dbo.tAddrCompany (id),
    vString varchar(1000),
    vInt integer,
    vReal double precision,
    vDateTime timestamp
);

--#endregion

--#region Activities and their events

-- the kinds of activities (category)
CREATE TABLE dbo.tActivityType (
    id serial PRIMARY KEY,
    name varchar(100)
);

-- the kinds of events; id = eventT (0 appointment, 1 recall, 2 mail call, 3 mail notation, 4 reminder)
CREATE TABLE dbo.tActivityEventType (
    id integer PRIMARY KEY,
    name varchar(100)
);

-- an activity (single position) of a project (1), contract or service, for a company; its events
-- refer to its masterId
CREATE TABLE dbo.tActivity (
    id serial PRIMARY KEY,
    masterId integer,
    name varchar(255),
    companyId integer REFERENCES dbo.tAddrCompany (id),
    activityTypeId integer REFERENCES dbo.tActivityType (id),
    parentObjectType integer,
    parentObjectId integer
);

-- an activity group of a project, contract or service, for a company
CREATE TABLE dbo.tActivityGroup (
    id serial PRIMARY KEY,
    name varchar(255),
    companyId integer REFERENCES dbo.tAddrCompany (id),
    activityTypeId integer REFERENCES dbo.tActivityType (id),
    parentObjectType integer,
    parentObjectId integer
);

CREATE TABLE dbo.tActivityEvent (
    id serial PRIMARY KEY,
    parentId integer NOT NULL,
    eventType integer NOT NULL REFERENCES dbo.tActivityEventType (id),
    eventDate timestamp,
    name varchar(255),
    description varchar(1000),
    lapsed integer NOT NULL DEFAULT 0,
    userRole varchar(100),
    agentName varchar(100)
);

CREATE TABLE dbo.tActivityGroupEvent (
    id serial PRIMARY KEY,
    parentId integer NOT NULL REFERENCES dbo.tActivityGroup (id),
    eventType integer NOT NULL REFERENCES dbo.tActivityEventType (id),
    eventDate timestamp,
    name varchar(255),
    description varchar(1000),
    lapsed integer NOT NULL DEFAULT 0,
    userRole varchar(100),
    agentName varchar(100)
);

CREATE TABLE dbo.tActivityEventAttributeCategory (
    id serial PRIMARY KEY,
    name varchar(100),
    sequence integer
);

CREATE TABLE dbo.tActivityEventAttributeType (
    id serial PRIMARY KEY,
    categoryId integer REFERENCES dbo.tActivityEventAttributeCategory (id),
    code varchar(50),
    name varchar(100),
    dataType integer NOT NULL DEFAULT 2,
    sequence integer,
    vReal double precision
);

CREATE TABLE dbo.tActivityEventAttribute (
    id serial PRIMARY KEY,
    attrId integer NOT NULL REFERENCES dbo.tActivityEventAttributeType (id),
    parentId integer NOT NULL REFERENCES dbo.tActivityEvent (id),
    vReal double precision
);

CREATE TABLE dbo.tActivityGroupEventAttribute (
    id serial PRIMARY KEY,
    attrId integer NOT NULL REFERENCES dbo.tActivityEventAttributeType (id),
    parentId integer NOT NULL REFERENCES dbo.tActivityGroupEvent (id),
    vReal double precision
);

-- sp_T_tActivityEventByCompanyId: the events of the companies of the list ('-1': of all companies)
-- at activity level (eventLevel 1) and at activity group level (eventLevel 2), between the dates
-- (NULL: open); userRole is the role given to events that name none.
CREATE FUNCTION dbo.sp_T_tActivityEventByCompanyId(companyIdList text, userRole text, dateStart timestamp, dateEnd timestamp)
RETURNS TABLE (id integer, eventLevel integer, eventType integer, parentId integer, parentObjectType integer,
    parentObjectId integer, parentObjectTypeName varchar, companyName varchar, eventDate timestamp,
    eventTypeName varchar, name varchar, parentName varchar, activityType varchar, lapsed boolean,
    userRole varchar, agentName varchar)
LANGUAGE sql STABLE AS $$
    SELECT e.id, 1, e.eventType, e.parentId, a.parentObjectType, a.parentObjectId, NULL::varchar, c.name,
        e.eventDate, t.name, e.name, a.name, at.name, e.lapsed <> 0, COALESCE(e.userRole, $2), e.agentName
    FROM dbo.tActivityEvent e
    INNER JOIN dbo.tActivity a ON e.parentId = a.masterId
    LEFT JOIN dbo.tAddrCompany c ON a.companyId = c.id
    LEFT JOIN dbo.tActivityEventType t ON e.eventType = t.id
    LEFT JOIN dbo.tActivityType at ON a.activityTypeId = at.id
    WHERE ($1 = '-1' OR a.companyId IN (SELECT l.id FROM dbo.tblFromList2($1) l))
      AND ($3 IS NULL OR e.eventDate >= $3) AND ($4 IS NULL OR e.eventDate <= $4)
    UNION ALL
    SELECT e.id, 2, e.eventType, e.parentId, g.parentObjectType, g.parentObjectId, NULL::varchar, c.name,
        e.eventDate, t.name, e.name, g.name, at.name, e.lapsed <> 0, COALESCE(e.userRole, $2), e.agentName
    FROM dbo.tActivityGroupEvent e
    INNER JOIN dbo.tActivityGroup g ON e.parentId = g.id
    LEFT JOIN dbo.tAddrCompany c ON g.companyId = c.id
    LEFT JOIN dbo.tActivityEventType t ON e.eventType = t.id
    LEFT JOIN dbo.tActivityType at ON g.activityTypeId = at.id
    WHERE ($1 = '-1' OR g.companyId IN (SELECT l.id FROM dbo.tblFromList2($1) l))
      AND ($3 IS NULL OR e.eventDate >= $3) AND ($4 IS NULL OR e.eventDate <= $4)
    ORDER BY 9
$$;

INSERT INTO dbo.tActivityEventType (id, name) VALUES
    (0, 'Termin'), (1, 'Wiedervorlage'), (2, 'Mail Anruf'), (3, 'Mail Notiz'), (4, 'Erinnerung');

--#endregion

--#region The areas' own tables
\ir schema-help.sql
\ir schema-portalpanels.sql
\ir schema-postits.sql
--#endregion
