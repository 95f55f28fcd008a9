-- CeaseFire database (PostgreSQL). The key is each table's first column.
CREATE EXTENSION IF NOT EXISTS pgcrypto;

CREATE TABLE OfficeMaster (
    OfficeID uuid PRIMARY KEY,
    OfficeCode text NOT NULL,
    OfficeName text NOT NULL,
    ParentOfficeID uuid NULL
);

CREATE TABLE StateMaster (
    StateID uuid PRIMARY KEY,
    StateName text NOT NULL
);

CREATE TABLE CityMaster (
    CityID uuid PRIMARY KEY,
    CityName text NOT NULL,
    StateID uuid NOT NULL
);

CREATE TABLE EmployeeMaster (
    EmployeeID uuid PRIMARY KEY,
    EmployeeCode text NOT NULL UNIQUE,
    EmployeeName text NOT NULL,
    Password text NOT NULL, -- bcrypt hash: crypt(password, gen_salt('bf'))
    OfficeID uuid NOT NULL,
    IsActive boolean NOT NULL DEFAULT true,
    OfficeMobile text,
    OfficePhone text,
    OfficeEmailID text,
    PresentAdd1 text,
    PresentAdd2 text,
    PresentCityID uuid NULL,
    PresentStateID uuid NULL
);

CREATE TABLE HolidayMaster (
    HolidayID uuid PRIMARY KEY,
    HolidayDate date NOT NULL,
    HolidayName text NOT NULL
);

CREATE TABLE Event (
    EventID uuid PRIMARY KEY,
    EventDate date NOT NULL,
    Title text NOT NULL,
    Description text NOT NULL,
    CreatedBy uuid NOT NULL,
    CreatedDate timestamp NOT NULL
);

CREATE TABLE Blogs (
    BlogsID uuid PRIMARY KEY,
    BlogsCategory text NOT NULL,
    BlogsFor text NOT NULL,
    BlogsForID uuid NULL,
    Subject text NOT NULL,
    Blogs text NOT NULL,
    CreatedBy uuid NOT NULL,
    CreatedDate timestamp NOT NULL
);

-- Seed: the company and one employee to log in with (ADMIN / admin).
INSERT INTO OfficeMaster (OfficeID, OfficeCode, OfficeName) VALUES
    ('00000000-0000-0000-0000-000000000001', 'CF', 'CEASEFIRE');
INSERT INTO EmployeeMaster (EmployeeID, EmployeeCode, EmployeeName, Password, OfficeID) VALUES
    ('00000000-0000-0000-0000-000000000002', 'ADMIN', 'ADMINISTRATOR', crypt('admin', gen_salt('bf')), '00000000-0000-0000-0000-000000000001');
