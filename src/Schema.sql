-- The tables and columns the server reads and writes, in SQL Server's syntax.
-- Catalogs: SW_ROBOTOOLS, SW_DATA_GENERAL, SW_ROBOTESTS, SW_ROBOT_OPERATION_DATA_TEST.

CREATE TABLE [SW_ROBOTOOLS].[dbo].[Translations] (
    [Index] int IDENTITY(1,1) PRIMARY KEY, [English] nvarchar(max), [German] nvarchar(max), [Danish] nvarchar(max), [French] nvarchar(max), [Italian] nvarchar(max), [Norwegian] nvarchar(max), [Swedish] nvarchar(max), [Dutch] nvarchar(max),
    [Controller Name] nvarchar(200), [Max Width] float, [Font Weight] nvarchar(50), [Font Family] nvarchar(100),
    [Font Style] nvarchar(50), [Font Stretch] nvarchar(50), [Font Size] float, [English Validation] bit
);

CREATE TABLE [SW_ROBOTOOLS].[dbo].[Software Version] (
    [Index] int IDENTITY(1,1) PRIMARY KEY, [Application] nvarchar(100), [Version] nvarchar(50), [Release Date] datetime
);

CREATE TABLE [SW_ROBOTOOLS].[dbo].[Debug Info] (
    [product family id] int, [Debug Type] int, [Debug Name] nvarchar(100), [Row Prefix] nvarchar(20),
    [Debug Row Number] int, [Debug Row Param Count] int, [Debug String] nvarchar(max), [Debug Group Name] nvarchar(100),
    [Param 1] nvarchar(100), [Param 2] nvarchar(100), [Param 3] nvarchar(100), [Param 4] nvarchar(100), [Param 5] nvarchar(100), [Param 6] nvarchar(100), [Param 7] nvarchar(100), [Param 8] nvarchar(100), [Param 9] nvarchar(100), [Param 10] nvarchar(100),
    [Param 11] nvarchar(100), [Param 12] nvarchar(100), [Param 13] nvarchar(100), [Param 14] nvarchar(100), [Param 15] nvarchar(100), [Param 16] nvarchar(100), [Param 17] nvarchar(100), [Param 18] nvarchar(100), [Param 19] nvarchar(100), [Param 20] nvarchar(100),
    [Param 21] nvarchar(100), [Param 22] nvarchar(100), [Param 23] nvarchar(100), [Param 24] nvarchar(100), [Param 25] nvarchar(100), [Param 26] nvarchar(100), [Param 27] nvarchar(100), [Param 28] nvarchar(100), [Param 29] nvarchar(100), [Param 30] nvarchar(100),
    [Param 31] nvarchar(100), [Param 32] nvarchar(100), [Param 33] nvarchar(100), [Param 34] nvarchar(100), [Param 35] nvarchar(100), [Param 36] nvarchar(100), [Param 37] nvarchar(100), [Param 38] nvarchar(100), [Param 39] nvarchar(100), [Param 40] nvarchar(100),
    [Param 41] nvarchar(100), [Param 42] nvarchar(100), [Param 43] nvarchar(100), [Param 44] nvarchar(100), [Param 45] nvarchar(100), [Param 46] nvarchar(100), [Param 47] nvarchar(100), [Param 48] nvarchar(100), [Param 49] nvarchar(100), [Param 50] nvarchar(100),
    [Param 51] nvarchar(100), [Param 52] nvarchar(100), [Param 53] nvarchar(100), [Param 54] nvarchar(100), [Param 55] nvarchar(100), [Param 56] nvarchar(100), [Param 57] nvarchar(100), [Param 58] nvarchar(100), [Param 59] nvarchar(100), [Param 60] nvarchar(100),
    [Param 61] nvarchar(100), [Param 62] nvarchar(100), [Param 63] nvarchar(100), [Param 64] nvarchar(100), [Param 65] nvarchar(100), [Param 66] nvarchar(100), [Param 67] nvarchar(100), [Param 68] nvarchar(100), [Param 69] nvarchar(100), [Param 70] nvarchar(100),
    [Param 71] nvarchar(100), [Param 72] nvarchar(100), [Param 73] nvarchar(100), [Param 74] nvarchar(100), [Param 75] nvarchar(100), [Param 76] nvarchar(100), [Param 77] nvarchar(100), [Param 78] nvarchar(100), [Param 79] nvarchar(100), [Param 80] nvarchar(100),
    [Param 81] nvarchar(100), [Param 82] nvarchar(100), [Param 83] nvarchar(100), [Param 84] nvarchar(100), [Param 85] nvarchar(100), [Param 86] nvarchar(100), [Param 87] nvarchar(100), [Param 88] nvarchar(100), [Param 89] nvarchar(100), [Param 90] nvarchar(100),
    [Param 91] nvarchar(100), [Param 92] nvarchar(100), [Param 93] nvarchar(100), [Param 94] nvarchar(100), [Param 95] nvarchar(100), [Param 96] nvarchar(100), [Param 97] nvarchar(100), [Param 98] nvarchar(100), [Param 99] nvarchar(100), [Param 100] nvarchar(100),
    [Param 101] nvarchar(100), [Param 102] nvarchar(100), [Param 103] nvarchar(100), [Param 104] nvarchar(100), [Param 105] nvarchar(100), [Param 106] nvarchar(100), [Param 107] nvarchar(100), [Param 108] nvarchar(100), [Param 109] nvarchar(100), [Param 110] nvarchar(100),
    [Param 111] nvarchar(100), [Param 112] nvarchar(100), [Param 113] nvarchar(100), [Param 114] nvarchar(100), [Param 115] nvarchar(100), [Param 116] nvarchar(100), [Param 117] nvarchar(100), [Param 118] nvarchar(100), [Param 119] nvarchar(100), [Param 120] nvarchar(100),
    [Param 121] nvarchar(100), [Param 122] nvarchar(100), [Param 123] nvarchar(100), [Param 124] nvarchar(100), [Param 125] nvarchar(100), [Param 126] nvarchar(100), [Param 127] nvarchar(100), [Param 128] nvarchar(100), [Param 129] nvarchar(100), [Param 130] nvarchar(100),
    [Param 131] nvarchar(100), [Param 132] nvarchar(100), [Param 133] nvarchar(100), [Param 134] nvarchar(100), [Param 135] nvarchar(100), [Param 136] nvarchar(100), [Param 137] nvarchar(100), [Param 138] nvarchar(100), [Param 139] nvarchar(100), [Param 140] nvarchar(100),
    [Param 141] nvarchar(100), [Param 142] nvarchar(100), [Param 143] nvarchar(100), [Param 144] nvarchar(100), [Param 145] nvarchar(100), [Param 146] nvarchar(100), [Param 147] nvarchar(100), [Param 148] nvarchar(100), [Param 149] nvarchar(100), [Param 150] nvarchar(100)
);

CREATE TABLE [SW_ROBOTOOLS].[dbo].[Mail Configurations] (
    [Application Type] nvarchar(100), [Feedback Type] int, [Source Mail] nvarchar(200), [User Name] nvarchar(100),
    [Password] nvarchar(100), [Port] int, [Smtp] nvarchar(200), [Mail Adresses] nvarchar(max), [Max Size] int
);

CREATE TABLE [SW_ROBOTOOLS].[dbo].[Translate Users] (
    [User Name] nvarchar(100), [Password] nvarchar(100), [Active] bit, [Translate Tab] bit, [Version Managemant Tab] bit,
    [Admin Managment] bit, [Admin Name] nvarchar(100), [German] bit, [Danish] bit, [French] bit, [Italian] bit, [Norwegian] bit, [Swedish] bit, [Dutch] bit,
    [English Validation] bit, [Language Option] bit, [Export To Excel] bit, [Controller Column] bit
);

CREATE TABLE [SW_DATA_GENERAL].[dbo].[Robot User Messages] (
    [Message Type] int, [Robot Type] int, [Message Id] int, [Message] nvarchar(max)
);

CREATE TABLE [SW_DATA_GENERAL].[dbo].[Edge End Reasons] (
    [edge end reason id] int, [edge end reason description] nvarchar(200)
);

CREATE TABLE [SW_ROBOTESTS].[dbo].[Test Types] (
    [Test Id] int, [Test Name] nvarchar(100)
);

CREATE TABLE [SW_ROBOTESTS].[dbo].[Bit Input Params] (
    [Test Id] int, [Robot Type] int, [Test Name] nvarchar(100),
    [Param 1] nvarchar(100), [Param 2] nvarchar(100), [Param 3] nvarchar(100), [Param 4] nvarchar(100), [Param 5] nvarchar(100), [Param 6] nvarchar(100), [Param 7] nvarchar(100), [Param 8] nvarchar(100)
);

CREATE TABLE [SW_ROBOTESTS].[dbo].[Bit Output Params] (
    [Test Id] int, [Robot Type] int,
    [Param 1] nvarchar(100), [Param 2] nvarchar(100), [Param 3] nvarchar(100), [Param 4] nvarchar(100), [Param 5] nvarchar(100), [Param 6] nvarchar(100), [Param 7] nvarchar(100), [Param 8] nvarchar(100)
);

-- History tables (Data_History): reason and zone lookups, and the per robot type operation records.

CREATE TABLE [SW_DATA_GENERAL].[dbo].[Stop Reasons] (
    [Robot Type] int, [Stop Reason Id] int, [User Message] nvarchar(200), [Stop Reason Description] nvarchar(max)
);

CREATE TABLE [SW_DATA_GENERAL].[dbo].[Departure Disable Reasons] (
    [Disable Reason Id] int, [Disable Reason Description] nvarchar(max)
);

CREATE TABLE [SW_DATA_GENERAL].[dbo].[Near Wire End Reasons] (
    [Robot Type] int, [Description Binary] nvarchar(50), [Description] nvarchar(max)
);

CREATE TABLE [SW_DATA_GENERAL].[dbo].[Zones Area] (
    [Robot Serial Number] nvarchar(50), [Zone Id] smallint, [Area] float
);

CREATE TABLE [SW_ROBOT_OPERATION_DATA_TEST].[dbo].[OperationData_RK] (
    [Robot Serial Number] nvarchar(50), [Operation id] int, [Operation Date] datetime, [Base Search Start Time] datetime,
    [Param 3] smallint, [Param 4] smallint, [Param 5] smallint, [Param 6] smallint, [Param 7] smallint, [Param 8] smallint,
    [Param 11] int, [Param 53] smallint, [Param 79] smallint, [Param 93] smallint, [Param 94] smallint, [Param 97] smallint,
    [Edge End Reason Binary] nvarchar(50)
);

CREATE TABLE [SW_ROBOT_OPERATION_DATA_TEST].[dbo].[OperationData_RS] (
    [Robot Serial Number] nvarchar(50), [Operation id] int, [Operation Date] datetime, [Base Search Start Time] datetime,
    [Param 3] smallint, [Param 4] smallint, [Param 5] smallint, [Param 6] smallint, [Param 7] smallint, [Param 8] smallint,
    [Param 11] int, [Param 53] smallint, [Param 79] smallint, [Param 93] smallint, [Param 94] smallint, [Param 97] smallint,
    [Edge End Reason Binary] nvarchar(50)
);

CREATE TABLE [SW_ROBOT_OPERATION_DATA_TEST].[dbo].[OperationData_RC] (
    [Robot Serial Number] nvarchar(50), [Operation id] int, [Operation Date] datetime, [Base Search Start Time] datetime,
    [Param 3] smallint, [Param 4] smallint, [Param 5] smallint, [Param 6] smallint, [Param 7] smallint, [Param 8] smallint,
    [Param 11] int, [Param 53] smallint, [Param 79] smallint, [Param 93] smallint, [Param 94] smallint, [Param 97] smallint,
    [Edge End Reason Binary] nvarchar(50)
);
