-- Portal window and its panels: the programs of the program strips and lists (tPortalProgram,
-- sp_tPortalProgram), the portal's logo (tPortal) and the news tiles of the right panel (tNews,
-- tNewsUser, read by the news module's stand-in).

--#region Portal programs

-- one row per application (programType 0), template (1) or internal function (2); userName set =
-- a user's own entry, pmId set = an entry of a project manager context, both NULL = a standard
-- (seed) entry. Also created by schema-help.sql; the columns of both are added here.
CREATE TABLE IF NOT EXISTS dbo.tPortalProgram (
    id serial PRIMARY KEY
);
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS name varchar(255);
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS toolTip varchar(255);
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS description varchar(1000);
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS programType integer NOT NULL DEFAULT 0;
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS userName varchar(50);
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS pmId integer;
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS sequence integer;
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS active integer NOT NULL DEFAULT 1;
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS icon bytea;
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS applicationId integer;
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS path varchar(1000);
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS commandLine varchar(1000);
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS targetDir varchar(1000);
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS filePattern varchar(255);
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS confirmFileName integer NOT NULL DEFAULT 0;
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS allowOverwrite integer NOT NULL DEFAULT 0;
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS seedFile varchar(1000);
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS projectActivationRequired integer NOT NULL DEFAULT 0;
ALTER TABLE dbo.tPortalProgram ADD COLUMN IF NOT EXISTS centerPanelOnly integer NOT NULL DEFAULT 0;

-- sp_tPortalProgram: the programs of one type (NULL = all) for a user, a project manager context
-- or the standard entries, or one entry by id (whatever its type and the other filters). In the
-- read-only loads of a user - the strips (one type, ignoreCenterPanelOnly = 0) and the list (all
-- types) - a user without own entries of a type gets the standard entries of that type; the setup
-- (one type, ignoreCenterPanelOnly <> 0) edits only the user's own entries. ignoreCenterPanelOnly
-- = 0 leaves out the entries meant only for the center panel's list; activeOnly <> 0 leaves out
-- inactive entries.
CREATE OR REPLACE FUNCTION dbo.sp_tPortalProgram(p_programType integer, p_userName text, p_id integer,
    p_ignoreCenterPanelOnly integer, p_pmId integer, p_activeOnly integer)
RETURNS TABLE (id integer, name varchar, toolTip varchar, description varchar, programType integer,
    userName varchar, pmId integer, sequence integer, active boolean, icon bytea, applicationId integer,
    path varchar, commandLine varchar, targetDir varchar, filePattern varchar, confirmFileName boolean,
    allowOverwrite boolean, seedFile varchar, projectActivationRequired boolean, centerPanelOnly boolean)
LANGUAGE sql STABLE AS $$
    SELECT t.id, t.name, t.toolTip, t.description, t.programType, t.userName, t.pmId, t.sequence,
        t.active <> 0, t.icon, t.applicationId, t.path, t.commandLine, t.targetDir, t.filePattern,
        t.confirmFileName <> 0, t.allowOverwrite <> 0, t.seedFile, t.projectActivationRequired <> 0,
        t.centerPanelOnly <> 0
    FROM dbo.tPortalProgram t
    WHERE (p_id IS NOT NULL AND t.id = p_id)
      OR (p_id IS NULL
        AND (p_programType IS NULL OR t.programType = p_programType)
        AND (COALESCE(p_ignoreCenterPanelOnly, 0) <> 0 OR t.centerPanelOnly = 0)
        AND (COALESCE(p_activeOnly, 0) = 0 OR t.active <> 0)
        AND ((p_pmId IS NOT NULL AND t.pmId = p_pmId)
          OR (p_pmId IS NULL AND p_userName IS NULL AND t.userName IS NULL AND t.pmId IS NULL)
          OR (p_pmId IS NULL AND p_userName IS NOT NULL
            AND (t.userName = p_userName
              OR ((p_programType IS NULL OR COALESCE(p_ignoreCenterPanelOnly, 0) = 0)
                AND t.userName IS NULL AND t.pmId IS NULL AND NOT EXISTS (
                  SELECT 1 FROM dbo.tPortalProgram u WHERE u.userName = p_userName AND u.programType = t.programType))))))
    ORDER BY t.sequence, t.name
$$;

--#endregion

--#region Portal logo

-- the portal's one record: the logo shown in the logo strip
CREATE TABLE IF NOT EXISTS dbo.tPortal (
    id serial PRIMARY KEY,
    footerColor integer NOT NULL DEFAULT 0,
    footerLogo bytea
);

--#endregion

--#region News tiles (news module stand-in)

-- news items for one user (userName) or for everyone (NULL); priority 0, 1 or 2
CREATE TABLE IF NOT EXISTS dbo.tNews (
    id serial PRIMARY KEY,
    userName varchar(50),
    name varchar(255),
    description text,
    url varchar(1000),
    idOtLink varchar(50),
    priority integer NOT NULL DEFAULT 0,
    picture bytea,
    scalePicture integer NOT NULL DEFAULT 0,
    changedBy varchar(50) NOT NULL DEFAULT '',
    changedOn timestamp NOT NULL DEFAULT localtimestamp
);

-- the reading state of a news item per user (cNewsDs.newsStatusT: 0 unread, 1 read)
CREATE TABLE IF NOT EXISTS dbo.tNewsUser (
    id serial PRIMARY KEY,
    newsId integer NOT NULL,
    userName varchar(50) NOT NULL,
    status integer NOT NULL DEFAULT 0
);

--#endregion

--#region Links of the user info tab

-- the links shown in the portal's shared info slide show (cPanelLink filter "diaShow = 1")
ALTER TABLE dbo.tDwLinkList ADD COLUMN IF NOT EXISTS diaShow integer NOT NULL DEFAULT 0;

--#endregion

--#region Translations of single texts of an object

-- which text of the object a translation is for ("toolTip", ...); NULL = its name
ALTER TABLE dbo.tLocalization ADD COLUMN IF NOT EXISTS field varchar(50);

--#endregion

--#region Rights on single objects

-- an object (objectT, id) with rows here is open only to the users listed, with their rightsT
-- flags (1 read, 2 insert, 4 edit, 8 delete); an object without rows is open to everyone
CREATE TABLE IF NOT EXISTS dbo.tObjectRight (
    id serial PRIMARY KEY,
    objectType integer NOT NULL,
    objectId integer NOT NULL,
    userName varchar(50) NOT NULL,
    rights integer NOT NULL DEFAULT 0
);

--#endregion
