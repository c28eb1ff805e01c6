-- Table Customers of MyDatabase, in MariaDB's dialect.
CREATE TABLE IF NOT EXISTS Customers (
    cust_pk INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    cust_Company VARCHAR(80) NOT NULL DEFAULT '',
    cust_Prefix VARCHAR(10) NOT NULL DEFAULT '',
    cust_FirstName VARCHAR(40) NOT NULL DEFAULT '',
    cust_MiddleName VARCHAR(40) NOT NULL DEFAULT '',
    cust_LastName VARCHAR(40) NOT NULL DEFAULT '',
    cust_Suffix VARCHAR(10) NOT NULL DEFAULT '',
    cust_Address1 VARCHAR(80) NOT NULL DEFAULT '',
    cust_Address2 VARCHAR(80) NOT NULL DEFAULT '',
    cust_City VARCHAR(40) NOT NULL DEFAULT '',
    cust_State VARCHAR(20) NOT NULL DEFAULT '',
    cust_Postal VARCHAR(20) NOT NULL DEFAULT '',
    cust_Country VARCHAR(40) NOT NULL DEFAULT '',
    cust_Email VARCHAR(80) NOT NULL DEFAULT '',
    cust_PhoneDay VARCHAR(30) NOT NULL DEFAULT '',
    cust_PhoneDayType INT NOT NULL DEFAULT 0,
    cust_PhoneNight VARCHAR(30) NOT NULL DEFAULT '',
    cust_PhoneNightType INT NOT NULL DEFAULT 0,
    cust_Created DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    cust_Version INT NOT NULL DEFAULT 0
);
