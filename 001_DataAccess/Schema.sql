-- The tables and stored procedures that DataProvider calls, in MariaDB's dialect.

CREATE TABLE IF NOT EXISTS CarState (
  State_ID INT PRIMARY KEY,
  State_Name VARCHAR(50) NOT NULL
);

-- Ids are CarState's integer values.
INSERT IGNORE INTO CarState (State_ID, State_Name) VALUES (1, 'Start'), (2, 'Run'), (3, 'SlowDown'), (4, 'Stop');

CREATE TABLE IF NOT EXISTS WorkFlowStatePersistence (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Car_ID INT NOT NULL,
  Current_State_ID INT NOT NULL REFERENCES CarState (State_ID),
  Previous_State_ID INT NOT NULL REFERENCES CarState (State_ID),
  Updated_By INT NOT NULL,
  Remarks VARCHAR(1000),
  Updated_On DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE OR REPLACE PROCEDURE isp_WorkFlowStatePersistence(Car_ID INT, Updated_By INT,
  Current_State_ID INT, Previous_State_ID INT, Remarks VARCHAR(1000))
  INSERT INTO WorkFlowStatePersistence (Car_ID, Current_State_ID, Previous_State_ID, Updated_By, Remarks)
  VALUES (Car_ID, Current_State_ID, Previous_State_ID, Updated_By, Remarks);

-- One row per car: its latest recorded move, with the state names.
CREATE OR REPLACE PROCEDURE ssp_CarDashboard()
  SELECT w.Car_ID, c.State_Name AS Current_State, p.State_Name AS Previous_State,
         w.Updated_By, w.Remarks, w.Updated_On
  FROM WorkFlowStatePersistence w
  JOIN CarState c ON c.State_ID = w.Current_State_ID
  JOIN CarState p ON p.State_ID = w.Previous_State_ID
  WHERE w.ID = (SELECT MAX(l.ID) FROM WorkFlowStatePersistence l WHERE l.Car_ID = w.Car_ID)
  ORDER BY w.Car_ID;
