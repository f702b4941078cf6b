-- Sample rows for the SQL Server stand-in (stubs/SqlServerStandIn.cs); run after src/Schema.sql.

INSERT INTO [SW_ROBOTOOLS].[dbo].[Translations] ([English], [German], [French], [Controller Name], [Max Width], [Font Weight], [Font Family], [Font Style], [Font Stretch], [Font Size], [English Validation])
VALUES ('Start', 'Starten', 'Démarrer', 'Start_button', 80, 'Bold', 'Arial', 'Normal', 'Normal', 12, 1),
       ('Stop', 'Anhalten', 'Arrêter', 'Stop_button', NULL, 'Normal', 'Arial', 'Normal', 'Normal', 12, 0);

INSERT INTO [SW_ROBOTOOLS].[dbo].[Software Version] ([Application], [Version], [Release Date])
VALUES ('Robotools', '4.2.1', '2026-03-01 00:00:00'), ('RS robot', '3.05', '2026-01-15 00:00:00');

INSERT INTO [SW_ROBOTOOLS].[dbo].[Debug Info] ([product family id], [Debug Type], [Debug Name], [Row Prefix], [Debug Row Number], [Debug Row Param Count], [Debug String], [Debug Group Name], [Param 1], [Param 2], [Param 3])
VALUES (1, 12, 'Wire', 'W', 1, 3, 'W,1,2,3', 'Sensors', 'Left', 'Right', 'Left'),
       (1, 12, 'Wire', 'W', 2, 1, 'W,4', 'Sensors', 'Front', NULL, NULL),
       (4, 20, 'Battery', 'B', 1, 2, 'B,1,2', 'Power', 'Voltage', 'Current', NULL);

INSERT INTO [SW_ROBOTOOLS].[dbo].[Mail Configurations] ([Application Type], [Feedback Type], [Source Mail], [User Name], [Password], [Port], [Smtp], [Mail Adresses], [Max Size])
VALUES ('Robotools', 1, 'robotools@mail.example', 'robotools', 'mail-password', 587, 'smtp.mail.example', 'support@mail.example,qa@mail.example', 10);

INSERT INTO [SW_ROBOTOOLS].[dbo].[Translate Users] ([User Name], [Password], [Active], [Translate Tab], [Version Managemant Tab], [Admin Managment], [Admin Name], [German], [French], [English Validation], [Language Option], [Export To Excel], [Controller Column])
VALUES ('anna', 'translate', 1, 1, 0, 0, 'admin', 1, 0, 0, 1, 1, 0),
       ('pierre', 'traduire', 1, 1, 0, 0, 'admin', 0, 1, 0, 1, 0, 0);

INSERT INTO [SW_DATA_GENERAL].[dbo].[Robot User Messages] ([Message Type], [Robot Type], [Message Id], [Message])
VALUES (2, 1, 40, 'Blade blocked'), (1, 4, 41, 'Battery low');

INSERT INTO [SW_DATA_GENERAL].[dbo].[Edge End Reasons] ([edge end reason id], [edge end reason description])
VALUES (1, 'Base reached'), (2, 'Wire lost'), (3, 'Timeout');

INSERT INTO [SW_DATA_GENERAL].[dbo].[Stop Reasons] ([Robot Type], [Stop Reason Id], [User Message], [Stop Reason Description])
VALUES (4, 2, 'Battery low', 'Cells below limit'), (4, 3, 'Rain', 'Rain sensor wet'), (1, 2, 'Mowing done', 'Program finished'),
       (2, 2, 'Wire signal lost', 'No wire signal');

INSERT INTO [SW_DATA_GENERAL].[dbo].[Departure Disable Reasons] ([Disable Reason Id], [Disable Reason Description])
VALUES (1, 'Rain'), (2, 'Battery charging');

INSERT INTO [SW_DATA_GENERAL].[dbo].[Near Wire End Reasons] ([Robot Type], [Description Binary], [Description])
VALUES (4, '0001', 'Obstacle'), (1, '0001', 'Obstacle');

INSERT INTO [SW_DATA_GENERAL].[dbo].[Zones Area] ([Robot Serial Number], [Zone Id], [Area])
VALUES ('RK2101000002', 0, 350), ('RK2101000002', 5, 120);

INSERT INTO [SW_ROBOTESTS].[dbo].[Test Types] ([Test Id], [Test Name])
VALUES (1, 'Wire test'), (7, 'Motor test'), (12, 'Blade test');

INSERT INTO [SW_ROBOTESTS].[dbo].[Bit Input Params] ([Test Id], [Robot Type], [Test Name], [Param 1], [Param 2])
VALUES (7, 1, 'Motor test', 'Left current', 'Right current');

INSERT INTO [SW_ROBOTESTS].[dbo].[Bit Output Params] ([Test Id], [Robot Type], [Param 1], [Param 2])
VALUES (7, 1, 'Left speed', 'Right speed');

INSERT INTO [SW_ROBOT_OPERATION_DATA_TEST].[dbo].[OperationData_RK] ([Robot Serial Number], [Operation id], [Operation Date], [Base Search Start Time], [Param 3], [Param 4], [Param 5], [Param 6], [Param 7], [Param 8], [Param 11], [Param 53], [Param 97], [Edge End Reason Binary])
VALUES ('RK2101000002', 31, '2026-05-12 00:00:00', '2026-05-12 14:20:00', 605, 900, 2, 3, 1, 5, 95, 53, 480, '0101'),
       ('RK2101000002', 32, '2026-05-13 00:00:00', '2026-05-13 09:00:00', 480, 560, 9, 2, 2, 0, 60, 16, 420, '0010'),
       ('RK2101000077', 40, '2026-05-12 00:00:00', NULL, 600, NULL, 2, 2, NULL, 0, 30, NULL, NULL, NULL);

INSERT INTO [SW_ROBOT_OPERATION_DATA_TEST].[dbo].[OperationData_RS] ([Robot Serial Number], [Operation id], [Operation Date], [Base Search Start Time], [Param 3], [Param 4], [Param 5], [Param 6], [Param 8], [Param 11])
VALUES ('RS2001000001', 11, '2026-04-02 00:00:00', '2026-04-02 16:00:00', 720, 990, 2, 2, 0, 120);

INSERT INTO [SW_ROBOT_OPERATION_DATA_TEST].[dbo].[OperationData_RC] ([Robot Serial Number], [Operation id], [Operation Date], [Param 3], [Param 5], [Param 8], [Param 11])
VALUES ('RC1801000005', 21, '2026-03-20 00:00:00', 540, 2, 1, 45);
