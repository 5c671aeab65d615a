-- Tables and procedures of the portal's project post-its and contact cards
-- (001_BelmezaMain/src/Portal: cPortalProjectDs, cPortalContactDs.cs, postIt*, fPostItQueryAdmin).
-- Included after schema.sql's base tables: tables of other areas are only extended here.

--#region Tables of other areas read by the post-its (created when missing, extended by the columns read)

ALTER TABLE dbo.tProject ADD COLUMN IF NOT EXISTS custId integer;
ALTER TABLE dbo.tProject ADD COLUMN IF NOT EXISTS location varchar(255);
ALTER TABLE dbo.tProject ADD COLUMN IF NOT EXISTS dtStart timestamp;
ALTER TABLE dbo.tProject ADD COLUMN IF NOT EXISTS dtEnd timestamp;
ALTER TABLE dbo.tProject ADD COLUMN IF NOT EXISTS eventId integer;
ALTER TABLE dbo.tProject ADD COLUMN IF NOT EXISTS buildId integer;
ALTER TABLE dbo.tProject ADD COLUMN IF NOT EXISTS statusId integer;
ALTER TABLE dbo.tProject ADD COLUMN IF NOT EXISTS projectTypeId integer;
ALTER TABLE dbo.tProject ADD COLUMN IF NOT EXISTS path varchar(1000);

ALTER TABLE dbo.tAddrCompany ADD COLUMN IF NOT EXISTS city varchar(100);
ALTER TABLE dbo.tAddrCompany ADD COLUMN IF NOT EXISTS street varchar(255);
ALTER TABLE dbo.tAddrCompany ADD COLUMN IF NOT EXISTS web varchar(255);
ALTER TABLE dbo.tAddrCompany ADD COLUMN IF NOT EXISTS logo bytea;

CREATE TABLE IF NOT EXISTS dbo.tAddrPerson (
    id serial PRIMARY KEY,
    compId integer,
    name varchar(100) NOT NULL,
    firstName varchar(100)
);
ALTER TABLE dbo.tAddrPerson ADD COLUMN IF NOT EXISTS description varchar(255);
ALTER TABLE dbo.tAddrPerson ADD COLUMN IF NOT EXISTS email varchar(255);
ALTER TABLE dbo.tAddrPerson ADD COLUMN IF NOT EXISTS phone varchar(50);
ALTER TABLE dbo.tAddrPerson ADD COLUMN IF NOT EXISTS mobile varchar(50);

CREATE TABLE IF NOT EXISTS dbo.tAddrContactType (
    id serial PRIMARY KEY,
    code varchar(10),
    name varchar(100)
);
ALTER TABLE dbo.tAddrContactType ADD COLUMN IF NOT EXISTS groupName varchar(100);
ALTER TABLE dbo.tAddrContactType ADD COLUMN IF NOT EXISTS sequence integer;

-- the contacts of a project (parentId = project id)
CREATE TABLE IF NOT EXISTS dbo.tProjectContact (
    id serial PRIMARY KEY,
    parentId integer NOT NULL,
    personId integer NOT NULL,
    contactTypeId integer
);
ALTER TABLE dbo.tProjectContact ADD COLUMN IF NOT EXISTS contactTypeSuffix varchar(50);

CREATE TABLE IF NOT EXISTS dbo.tEvent (
    id serial PRIMARY KEY,
    name varchar(255)
);

CREATE TABLE IF NOT EXISTS dbo.tAppointmentType (
    id serial PRIMARY KEY,
    code varchar(10),
    name varchar(100)
);

-- the appointments of a project; the post-its show the first appointment of a type as a date
CREATE TABLE IF NOT EXISTS dbo.tProjectAppointment (
    id serial PRIMARY KEY,
    projectId integer NOT NULL,
    appTypeId integer NOT NULL,
    dtStart timestamp NOT NULL
);

-- the project attributes (parentId = project id), as the general attributes (tDw...); the portal's
-- attributes tab lists the types with showInPortal <> 0
CREATE TABLE IF NOT EXISTS dbo.tProjectAttributeCategory (
    id serial PRIMARY KEY,
    name varchar(100),
    sequence integer
);

CREATE TABLE IF NOT EXISTS dbo.tProjectAttributeType (
    id serial PRIMARY KEY,
    categoryId integer REFERENCES dbo.tProjectAttributeCategory (id),
    code varchar(50),
    name varchar(100),
    dataType integer NOT NULL DEFAULT 0,
    sequence integer,
    showInPortal integer NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS dbo.tProjectAttribute (
    id serial PRIMARY KEY,
    attrId integer NOT NULL REFERENCES dbo.tProjectAttributeType (id),
    parentId integer NOT NULL,
    vString varchar(1000),
    vInt integer,
    vReal double precision,
    vDateTime timestamp
);

CREATE TABLE IF NOT EXISTS dbo.tProjectType (
    id serial PRIMARY KEY,
    name varchar(100),
    icon bytea
);

CREATE TABLE IF NOT EXISTS dbo.tProjectInfoTurnOverStatus (
    id serial PRIMARY KEY,
    name varchar(100)
);

-- rules to create project files; fProgramSetup builds template entries from them
CREATE TABLE IF NOT EXISTS dbo.tProjectCreateFileRule (
    id serial PRIMARY KEY,
    name varchar(100),
    ext varchar(20),
    path varchar(1000),
    seed varchar(1000),
    filePattern varchar(255),
    allowOverwrite integer NOT NULL DEFAULT 0,
    openCmd varchar(1000),
    projectId integer,
    forCreate integer NOT NULL DEFAULT 1
);

-- the lists the contact type suffixes are named from
CREATE TABLE IF NOT EXISTS dbo.tLbDin (LBDIN varchar(50) PRIMARY KEY, name varchar(255));
CREATE TABLE IF NOT EXISTS dbo.tLbVe (id serial PRIMARY KEY, LB varchar(50) NOT NULL, VE varchar(50), name varchar(255));
CREATE TABLE IF NOT EXISTS dbo.tEClass (codedName varchar(50) PRIMARY KEY, name varchar(255));

--#endregion

--#region The post-its' own tables

-- the projects on a user's portal (userName NULL: shared with all users)
CREATE TABLE IF NOT EXISTS dbo.tPortalProject (
    id serial PRIMARY KEY,
    projectId integer NOT NULL,
    userName varchar(50),
    active integer NOT NULL DEFAULT 1,
    sequence integer,
    portalName varchar(100)
);

-- the contacts chosen for a portal project (contactId: tProjectContact.id)
CREATE TABLE IF NOT EXISTS dbo.tPortalProjectContact (
    id serial PRIMARY KEY,
    portalProjectId integer NOT NULL REFERENCES dbo.tPortalProject (id) ON DELETE CASCADE,
    sequence integer,
    contactId integer NOT NULL
);

-- a user's personal contacts (parentId: tUser.id)
CREATE TABLE IF NOT EXISTS dbo.tPortalUserContact (
    id serial PRIMARY KEY,
    parentId integer NOT NULL,
    personId integer NOT NULL,
    contactTypeId integer,
    sequence integer
);

-- stored queries of custom project post-its (class 0); sqlSource is a SELECT without WHERE over
-- tProject returning the project id first
CREATE TABLE IF NOT EXISTS dbo.tPortalPostItQuery (
    id serial PRIMARY KEY,
    class integer NOT NULL DEFAULT 0,
    active integer NOT NULL DEFAULT 1,
    name varchar(100),
    description varchar(1000),
    sequence integer,
    sqlSource text,
    changedBy varchar(50),
    changedOn timestamp
);

--#endregion

--#region Project post-its

-- dbo.portalProjects: the active portal projects of the user and the shared ones, each once
CREATE OR REPLACE FUNCTION dbo.portalProjects(p_userName text)
RETURNS TABLE (projectId integer, isCommon boolean, sequence integer, portalName varchar)
LANGUAGE sql STABLE AS $$
    SELECT pp.projectId, pp.userName IS NULL, min(pp.sequence), min(pp.portalName)
    FROM dbo.tPortalProject pp
    WHERE pp.active <> 0 AND (pp.userName IS NULL OR pp.userName = p_userName)
    GROUP BY pp.projectId, pp.userName IS NULL
$$;

-- dbo.portalAppDate: the first appointment of the type (-1: none) of the project
CREATE OR REPLACE FUNCTION dbo.portalAppDate(p_projectId integer, p_appTypeId integer)
RETURNS timestamp LANGUAGE sql STABLE AS $$
    SELECT min(a.dtStart) FROM dbo.tProjectAppointment a WHERE a.projectId = p_projectId AND a.appTypeId = p_appTypeId
$$;

-- dbo.portalAttrValue: the value of the project attribute of the type (-1: none) as text
CREATE OR REPLACE FUNCTION dbo.portalAttrValue(p_projectId integer, p_attrTypeId integer)
RETURNS varchar LANGUAGE sql STABLE AS $$
    SELECT min(COALESCE(a.vString, a.vInt::varchar, a.vReal::varchar, a.vDateTime::varchar))
    FROM dbo.tProjectAttribute a WHERE a.parentId = p_projectId AND a.attrId = p_attrTypeId
$$;

-- sp_portalPostItProjectBuilding: project, customer and the project's dates
CREATE OR REPLACE FUNCTION dbo.sp_portalPostItProjectBuilding(p_userName text)
RETURNS TABLE (id integer, isCommon boolean, sequence integer, logo bytea, portalName varchar, name varchar,
    code varchar, custId integer, custName varchar, web varchar, custLocation varchar, location varchar,
    dtStart timestamp, dtEnd timestamp, eventId integer, buildId integer)
LANGUAGE sql STABLE AS $$
    SELECT p.id, pp.isCommon, pp.sequence, c.logo, pp.portalName, p.name, p.code, p.custId, c.name, c.web,
        c.city, p.location, p.dtStart, p.dtEnd, p.eventId, p.buildId
    FROM dbo.portalProjects(p_userName) pp
    INNER JOIN dbo.tProject p ON p.id = pp.projectId
    LEFT JOIN dbo.tAddrCompany c ON c.id = p.custId
$$;

-- sp_portalPostItProjectBuilding2: as Building, with the event and the dates of the first
-- appointments of the start and end types (-1: the project's dates)
CREATE OR REPLACE FUNCTION dbo.sp_portalPostItProjectBuilding2(p_userName text, p_startAppTypeId integer, p_endAppTypeId integer)
RETURNS TABLE (id integer, isCommon boolean, sequence integer, logo bytea, portalName varchar, name varchar,
    code varchar, custId integer, custName varchar, web varchar, custLocation varchar, location varchar,
    dtStart timestamp, dtEnd timestamp, eventId integer, eventName varchar, buildId integer)
LANGUAGE sql STABLE AS $$
    SELECT p.id, pp.isCommon, pp.sequence, c.logo, pp.portalName, p.name, p.code, p.custId, c.name, c.web,
        c.city, p.location,
        CASE WHEN p_startAppTypeId = -1 THEN p.dtStart ELSE dbo.portalAppDate(p.id, p_startAppTypeId) END,
        CASE WHEN p_endAppTypeId = -1 THEN p.dtEnd ELSE dbo.portalAppDate(p.id, p_endAppTypeId) END,
        p.eventId, e.name, p.buildId
    FROM dbo.portalProjects(p_userName) pp
    INNER JOIN dbo.tProject p ON p.id = pp.projectId
    LEFT JOIN dbo.tAddrCompany c ON c.id = p.custId
    LEFT JOIN dbo.tEvent e ON e.id = p.eventId
$$;

-- sp_portalPostItProjectBuilding3: project, customer, the dates of the first appointments of the
-- start and end type codes ('': the project's dates) and the first contacts of the two contact type
-- codes; hall and booth carry the names of these two contacts
CREATE OR REPLACE FUNCTION dbo.sp_portalPostItProjectBuilding3(p_userName text, p_contactTypeCode1 text,
    p_contactTypeCode2 text, p_startAppTypeCode text, p_endAppTypeCode text)
RETURNS TABLE (id integer, isCommon boolean, sequence integer, portalName varchar, name varchar, code varchar,
    location varchar, custId integer, custName varchar, dtStart timestamp, dtEnd timestamp, hall varchar,
    booth varchar, personId1 integer, companyId1 integer, personId2 integer, companyId2 integer)
LANGUAGE sql STABLE AS $$
    SELECT p.id, pp.isCommon, pp.sequence, pp.portalName, p.name, p.code, p.location, p.custId, c.name,
        COALESCE((SELECT min(a.dtStart) FROM dbo.tProjectAppointment a INNER JOIN dbo.tAppointmentType t ON t.id = a.appTypeId
            WHERE a.projectId = p.id AND t.code = p_startAppTypeCode), p.dtStart),
        COALESCE((SELECT min(a.dtStart) FROM dbo.tProjectAppointment a INNER JOIN dbo.tAppointmentType t ON t.id = a.appTypeId
            WHERE a.projectId = p.id AND t.code = p_endAppTypeCode), p.dtEnd),
        (ct1.name || COALESCE(', ' || ct1.firstName, ''))::varchar,
        (ct2.name || COALESCE(', ' || ct2.firstName, ''))::varchar,
        ct1.personId, ct1.compId, ct2.personId, ct2.compId
    FROM dbo.portalProjects(p_userName) pp
    INNER JOIN dbo.tProject p ON p.id = pp.projectId
    LEFT JOIN dbo.tAddrCompany c ON c.id = p.custId
    LEFT JOIN LATERAL (SELECT pc.personId, ps.compId, ps.name, ps.firstName FROM dbo.tProjectContact pc
        INNER JOIN dbo.tAddrContactType t ON t.id = pc.contactTypeId INNER JOIN dbo.tAddrPerson ps ON ps.id = pc.personId
        WHERE pc.parentId = p.id AND t.code = p_contactTypeCode1 ORDER BY pc.id LIMIT 1) ct1 ON true
    LEFT JOIN LATERAL (SELECT pc.personId, ps.compId, ps.name, ps.firstName FROM dbo.tProjectContact pc
        INNER JOIN dbo.tAddrContactType t ON t.id = pc.contactTypeId INNER JOIN dbo.tAddrPerson ps ON ps.id = pc.personId
        WHERE pc.parentId = p.id AND t.code = p_contactTypeCode2 ORDER BY pc.id LIMIT 1) ct2 ON true
$$;

-- sp_portalPostItProjectEvent: project at an event: exhibitor, event, the attributes floor size,
-- hall and booth (type ids, -1: none) and the dates of the first appointments of the start, end
-- and construction start types (-1: the project's dates, none)
CREATE OR REPLACE FUNCTION dbo.sp_portalPostItProjectEvent(p_userName text, p_floorSizeAttrId integer, p_hallAttrId integer,
    p_boothAttrId integer, p_startAppTypeId integer, p_endAppTypeId integer, p_startConstructionAppTypeId integer)
RETURNS TABLE (id integer, isCommon boolean, sequence integer, logo bytea, portalName varchar, name varchar,
    code varchar, custId integer, custName varchar, location varchar, eventId integer, eventName varchar,
    buildId integer, floorSize varchar, hall varchar, booth varchar, dtStart timestamp, dtEnd timestamp,
    dtStartConstruction timestamp)
LANGUAGE sql STABLE AS $$
    SELECT p.id, pp.isCommon, pp.sequence, c.logo, pp.portalName, p.name, p.code, p.custId, c.name, p.location,
        p.eventId, e.name, p.buildId,
        dbo.portalAttrValue(p.id, p_floorSizeAttrId), dbo.portalAttrValue(p.id, p_hallAttrId),
        dbo.portalAttrValue(p.id, p_boothAttrId),
        CASE WHEN p_startAppTypeId = -1 THEN p.dtStart ELSE dbo.portalAppDate(p.id, p_startAppTypeId) END,
        CASE WHEN p_endAppTypeId = -1 THEN p.dtEnd ELSE dbo.portalAppDate(p.id, p_endAppTypeId) END,
        dbo.portalAppDate(p.id, p_startConstructionAppTypeId)
    FROM dbo.portalProjects(p_userName) pp
    INNER JOIN dbo.tProject p ON p.id = pp.projectId
    LEFT JOIN dbo.tAddrCompany c ON c.id = p.custId
    LEFT JOIN dbo.tEvent e ON e.id = p.eventId
$$;

-- sp_portalPostItProjectCustom: the project rows a stored query's details are joined to
CREATE OR REPLACE FUNCTION dbo.sp_portalPostItProjectCustom(p_userName text)
RETURNS TABLE (id integer, isCommon boolean, sequence integer, logo bytea, portalName varchar, name varchar,
    code varchar, custId integer, eventId integer, buildId integer)
LANGUAGE sql STABLE AS $$
    SELECT p.id, pp.isCommon, pp.sequence, c.logo, pp.portalName, p.name, p.code, p.custId, p.eventId, p.buildId
    FROM dbo.portalProjects(p_userName) pp
    INNER JOIN dbo.tProject p ON p.id = pp.projectId
    LEFT JOIN dbo.tAddrCompany c ON c.id = p.custId
$$;

-- sp_portalProjectActivate: shows (active 1) or hides (0) the user's (NULL: the shared) portal
-- project; the project id comes as text
CREATE OR REPLACE FUNCTION dbo.sp_portalProjectActivate(p_userName text, p_projectId text, p_active integer)
RETURNS void LANGUAGE sql AS $$
    UPDATE dbo.tPortalProject SET active = p_active
    WHERE projectId = p_projectId::integer AND userName IS NOT DISTINCT FROM p_userName
$$;

-- sp_portalProjectInfo: the projects the user may put on the portal, each with the user's portal
-- row (with includeCommon <> 0 also the shared one; none while not on the portal), with status,
-- project type, code and name; active 1: the projects active in the last 120 days (their end, or
-- their start, within them), 0: the others, NULL: all
CREATE OR REPLACE FUNCTION dbo.sp_portalProjectInfo(p_userName text, p_includeCommon integer, p_active integer)
RETURNS TABLE (id integer, isCommon boolean, statusId integer, statusName varchar, projectTypeId integer,
    projectTypeName varchar, code varchar, name varchar)
LANGUAGE sql STABLE AS $$
    SELECT p.id, COALESCE(pp.userName IS NULL AND pp.id IS NOT NULL, false), p.statusId, s.name, p.projectTypeId,
        t.name, p.code, p.name
    FROM dbo.tProject p
    LEFT JOIN dbo.tPortalProject pp ON pp.projectId = p.id
        AND (pp.userName = p_userName OR (COALESCE(p_includeCommon, 0) <> 0 AND pp.userName IS NULL))
    LEFT JOIN dbo.tProjectInfoTurnOverStatus s ON s.id = p.statusId
    LEFT JOIN dbo.tProjectType t ON t.id = p.projectTypeId
    WHERE p_active IS NULL
       OR COALESCE(COALESCE(p.dtEnd, p.dtStart) >= dbo.getdate() - interval '120 days', false) = (p_active <> 0)
$$;

--#endregion

--#region Contact cards

-- sp_addrPersonByPortalProject: the contacts chosen for the portal project (id: tPortalProjectContact.id)
CREATE OR REPLACE FUNCTION dbo.sp_addrPersonByPortalProject(p_portalProjectId integer)
RETURNS TABLE (id integer, personId integer, companyId integer, combinedCompanyId integer, compName varchar,
    name varchar, firstName varchar, city varchar, street varchar, contactTypeId integer, contactType varchar,
    contactTypeSuffix varchar, contactGroup varchar, email varchar, phone varchar, mobile varchar, logo bytea)
LANGUAGE sql STABLE AS $$
    SELECT ppc.id, ps.id, ps.compId, ps.compId, c.name, ps.name, ps.firstName, c.city, c.street, pc.contactTypeId,
        t.name, pc.contactTypeSuffix, COALESCE(t.groupName, ''), ps.email, ps.phone, ps.mobile, c.logo
    FROM dbo.tPortalProjectContact ppc
    INNER JOIN dbo.tProjectContact pc ON pc.id = ppc.contactId
    INNER JOIN dbo.tAddrPerson ps ON ps.id = pc.personId
    LEFT JOIN dbo.tAddrCompany c ON c.id = ps.compId
    LEFT JOIN dbo.tAddrContactType t ON t.id = pc.contactTypeId
    WHERE ppc.portalProjectId = p_portalProjectId
    ORDER BY ppc.sequence, ppc.id
$$;

-- sp_addrPersonByPortalUser: the user's personal contacts (id: tPortalUserContact.id)
CREATE OR REPLACE FUNCTION dbo.sp_addrPersonByPortalUser(p_userId integer)
RETURNS TABLE (id integer, personId integer, companyId integer, combinedCompanyId integer, compName varchar,
    name varchar, firstName varchar, city varchar, street varchar, contactTypeId integer, contactType varchar,
    contactTypeSuffix varchar, contactGroup varchar, email varchar, phone varchar, mobile varchar, logo bytea)
LANGUAGE sql STABLE AS $$
    SELECT uc.id, ps.id, ps.compId, ps.compId, c.name, ps.name, ps.firstName, c.city, c.street, uc.contactTypeId,
        t.name, NULL::varchar, COALESCE(t.groupName, ''), ps.email, ps.phone, ps.mobile, c.logo
    FROM dbo.tPortalUserContact uc
    INNER JOIN dbo.tAddrPerson ps ON ps.id = uc.personId
    LEFT JOIN dbo.tAddrCompany c ON c.id = ps.compId
    LEFT JOIN dbo.tAddrContactType t ON t.id = uc.contactTypeId
    WHERE uc.parentId = p_userId
    ORDER BY uc.sequence, uc.id
$$;

--#endregion
