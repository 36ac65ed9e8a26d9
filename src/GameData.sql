-- The game's database, created by DAL when it is absent.

-- The game-ending counts at which the rate-us prompt is shown.
CREATE TABLE RateUs (GameEndings INTEGER);
INSERT INTO RateUs VALUES (3), (10), (25);

-- Local notifications: a delay in minutes since the last play shares its messages by Priority; the message of Priority 1 is scheduled.
CREATE TABLE LocalPush (Minutes INTEGER, String TEXT, Priority INTEGER);
INSERT INTO LocalPush VALUES
	(1440, 'Your best is [X] meters. Can you beat it?', 1),
	(1440, 'Your next run is waiting for you!', 2),
	(1440, 'A new run, a new record?', 3),
	(4320, 'Come back and beat your [X] meters!', 1);
