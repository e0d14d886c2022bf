-- The local PM database (dbc.mdb) of BradeRex.Service. LID is its AutoNumber, read as an int.
CREATE TABLE PM (LID INT, ACC TEXT, PM TEXT, UN TEXT, PWD TEXT, SYN INT);
CREATE TRIGGER PM_LID AFTER INSERT ON PM WHEN NEW.LID IS NULL
BEGIN
    UPDATE PM SET LID = NEW.rowid WHERE rowid = NEW.rowid;
END;
