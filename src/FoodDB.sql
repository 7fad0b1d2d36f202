-- FoodDB database: tables, the three summary views and the shipped rows.
-- Dates are text 'yyyy-mm-dd hh:mm:ss[.fffffff]', the form the OleDb stand-in writes and reads.

CREATE TABLE tUser (
	name TEXT COLLATE NOCASE,
	userid TEXT COLLATE NOCASE,
	password TEXT COLLATE NOCASE,
	security TEXT COLLATE NOCASE,
	created DATETIME,
	accessed DATETIME,
	FoodGroup TEXT COLLATE NOCASE,
	FoodName TEXT COLLATE NOCASE,
	CurrDay DATETIME,
	CurrWt DOUBLE,
	CurrMT TEXT COLLATE NOCASE,
	CurrFG TEXT COLLATE NOCASE,
	CurrFN TEXT COLLATE NOCASE,
	CurrSS DOUBLE,
	CurrST TEXT COLLATE NOCASE,
	CurrRN TEXT COLLATE NOCASE
);

CREATE TABLE tLoggedIn (
	userid TEXT COLLATE NOCASE
);

CREATE TABLE tHelp (
	HelpID INTEGER,
	HelpTitle TEXT COLLATE NOCASE,
	HelpText TEXT COLLATE NOCASE
);

CREATE TABLE tFoods (
	FoodID INTEGER PRIMARY KEY AUTOINCREMENT,
	UserId TEXT COLLATE NOCASE,
	FoodGroup TEXT COLLATE NOCASE,
	FoodName TEXT COLLATE NOCASE,
	ServingSize DOUBLE,
	ServingType TEXT COLLATE NOCASE,
	Calories DOUBLE,
	TotalFat DOUBLE,
	SaturatedFat DOUBLE,
	PolyUnsaturatedFat DOUBLE,
	MonoUnsaturatedFat DOUBLE,
	Cholesterol DOUBLE,
	Sodium DOUBLE,
	Carbohydrates DOUBLE,
	Fiber DOUBLE,
	Sugar DOUBLE,
	Protein DOUBLE
);

CREATE TABLE tDay (
	DayID INTEGER,
	UserId TEXT COLLATE NOCASE,
	Day DATETIME,
	Weight DOUBLE,
	Meal TEXT COLLATE NOCASE,
	MealOrder INTEGER,
	FoodGroup TEXT COLLATE NOCASE,
	FoodName TEXT COLLATE NOCASE,
	ServingSize DOUBLE,
	ServingType TEXT COLLATE NOCASE,
	Calories DOUBLE,
	TotalFat DOUBLE,
	SaturatedFat DOUBLE,
	PolyUnsaturatedFat DOUBLE,
	MonoUnsaturatedFat DOUBLE,
	Cholesterol DOUBLE,
	Sodium DOUBLE,
	Carbohydrates DOUBLE,
	Fiber DOUBLE,
	Sugar DOUBLE,
	Protein DOUBLE
);

CREATE TABLE tRecipe (
	RecipeID INTEGER,
	UserId TEXT COLLATE NOCASE,
	RecipeName TEXT COLLATE NOCASE,
	FoodGroup TEXT COLLATE NOCASE,
	FoodName TEXT COLLATE NOCASE,
	ServingSize DOUBLE,
	ServingType TEXT COLLATE NOCASE,
	Calories DOUBLE,
	TotalFat DOUBLE,
	SaturatedFat DOUBLE,
	PolyUnsaturatedFat DOUBLE,
	MonoUnsaturatedFat DOUBLE,
	Cholesterol DOUBLE,
	Sodium DOUBLE,
	Carbohydrates DOUBLE,
	Fiber DOUBLE,
	Sugar DOUBLE,
	Protein DOUBLE
);

CREATE TABLE tFoodGroup (
	FoodGroup TEXT COLLATE NOCASE
);

-- Factor: teaspoons per unit; 0 for a type that is not a volume.
CREATE TABLE tServingType (
	ServingType TEXT COLLATE NOCASE,
	Factor DOUBLE
);

CREATE TABLE tRecipeName (
	RecipeName TEXT COLLATE NOCASE,
	UserId TEXT COLLATE NOCASE
);

CREATE TABLE tAbout (
	Name TEXT COLLATE NOCASE,
	Rev TEXT COLLATE NOCASE,
	CR TEXT COLLATE NOCASE,
	Snum TEXT COLLATE NOCASE,
	Unlock TEXT COLLATE NOCASE,
	Users INTEGER
);

-- One row per user and day: the day's weight and the nutrients summed.
CREATE VIEW qDailySummary AS
	SELECT tDay.UserId AS UserId, tDay.Day AS Day, Avg(tDay.Weight) AS Weight,
		Sum(tDay.Calories) AS Calories, Sum(tDay.TotalFat) AS TotalFat, Sum(tDay.SaturatedFat) AS SaturatedFat,
		Sum(tDay.PolyUnsaturatedFat) AS PolyUnsaturatedFat, Sum(tDay.MonoUnsaturatedFat) AS MonoUnsaturatedFat,
		Sum(tDay.Cholesterol) AS Cholesterol, Sum(tDay.Sodium) AS Sodium, Sum(tDay.Carbohydrates) AS Carbohydrates,
		Sum(tDay.Fiber) AS Fiber, Sum(tDay.Sugar) AS Sugar, Sum(tDay.Protein) AS Protein
	FROM tDay
	GROUP BY tDay.UserId, tDay.Day;

-- The same rows with the day as text yyyy/mm/dd in Date, for the chart.
CREATE VIEW qDailySummary2 AS
	SELECT UserId, Day, strftime('%Y/%m/%d', Day) AS Date, Weight,
		Calories, TotalFat, SaturatedFat, PolyUnsaturatedFat, MonoUnsaturatedFat,
		Cholesterol, Sodium, Carbohydrates, Fiber, Sugar, Protein
	FROM qDailySummary;

-- One row per user and month (text yyyy/mm): the average weight and the average of the daily totals.
CREATE VIEW qMonthlySummary AS
	SELECT q.UserId AS UserId, strftime('%Y/%m', q.Day) AS Month, Avg(q.Weight) AS Weight,
		Avg(q.Calories) AS Calories, Avg(q.TotalFat) AS TotalFat, Avg(q.SaturatedFat) AS SaturatedFat,
		Avg(q.PolyUnsaturatedFat) AS PolyUnsaturatedFat, Avg(q.MonoUnsaturatedFat) AS MonoUnsaturatedFat,
		Avg(q.Cholesterol) AS Cholesterol, Avg(q.Sodium) AS Sodium, Avg(q.Carbohydrates) AS Carbohydrates,
		Avg(q.Fiber) AS Fiber, Avg(q.Sugar) AS Sugar, Avg(q.Protein) AS Protein
	FROM qDailySummary AS q
	GROUP BY q.UserId, strftime('%Y/%m', q.Day);

INSERT INTO tUser (name, userid, password, security, created, accessed) VALUES
	('Administrator', 'admin', 'admin1', 'Admin', '2004-01-01 00:00:00', '2004-01-01 00:00:00'),
	('Guest', 'guest', 'guest', 'Guest', '2004-01-01 00:00:00', '2004-01-01 00:00:00');

INSERT INTO tAbout (Name, Rev, CR, Snum, Unlock, Users) VALUES
	('Food Tracking Database', 'Version 1.0.1', 'Copyright (c) 2004 Example Nutrition Software', '', '', 1);

INSERT INTO tHelp (HelpID, HelpTitle, HelpText) VALUES
	(1, 'Food Tracking Database',
	'The main window opens each part of the program. Daily shows the foods eaten on a chosen day; Summary shows the daily totals of the nutrients; Monthly shows the monthly averages of those totals. Food List holds the foods and their nutrients, Recipes builds recipes from the food list, and Import exports or imports your data as files. Users and Logged In are shown to the admin user only. About shows the program and its licence, and Exit logs you out and ends the program.'),
	(2, 'Daily and Monthly Graphs',
	'The graph shows one measure (weight, calories or a nutrient) as bars for each day or month you have recorded, with a trend line fitted through them. Choose Daily or Monthly below the graph, and choose the measure in the list beside it. With more than 70 days or months the bars are numbered instead of dated. Done closes the graph.'),
	(3, 'Add or Edit a Daily Food',
	'Choose the meal, then the food group and the food name from the food list; the food''s listed serving size and type are filled in. Change the serving size or type to what you ate. OK works out the nutrients for that serving from the food list: directly for the same serving type, otherwise through the cup, tablespoon and teaspoon measures. When the serving type cannot be converted to the food''s listed serving, a message asks for another. The same window adds and edits the foods of a recipe, with the recipe name in place of the meal. Cancel leaves without a change.'),
	(4, 'Daily Foods',
	'This window lists the foods eaten on the current day, in meal order, with the day''s totals below. Select chooses the day and your weight on it; Add, Edit, Delete and Duplicate change the day''s foods, and need a weight entered for the day first. The button beside them (DailySum, MonthlySum or Detail) switches in turn to the daily summary (one line per day), the monthly summary (one line per month), both with averages below, and back to the foods of the day. Graph shows the summaries as a chart. Changes are saved when you change the day or view, and on Done.'),
	(5, 'Select the Day',
	'Pick a day you have recorded from the list, or type a day, and enter your weight for that day. A day that already has a weight shows it. Today picks the current day, and accepts it at once when a weight is already stored for it. Clear empties both boxes. Done checks the day and the weight and makes them current; Cancel leaves them as they were.'),
	(6, 'Add or Edit a Food',
	'Enter the food group, the food name, the serving size and serving type, and the nutrients for that serving: calories, total, saturated, polyunsaturated and monounsaturated fat in grams, cholesterol and sodium in milligrams, and carbohydrates, fiber, sugar and protein in grams. OK checks the entries and saves them into the food list; Cancel leaves without a change.'),
	(7, 'Food List',
	'This window lists the foods with their serving and nutrients, filtered by the food group and food name chosen with Select. Add enters a new food, which is yours; Edit and Delete work on your own foods only. Duplicate copies any food as a new food of yours, with Dup added to its name. Guests cannot change the food list. Changes are saved on Select and on Done.'),
	(8, 'Select the Foods',
	'Choose the food group and the food name that the food list should show. The boxes complete what you type from the lists; leave a box empty to show all. Delete removes the food group typed, when it has no foods left. Clear empties both boxes. Done saves the choice and shows the list; Cancel leaves it as it was.'),
	(9, 'Import and Export Data',
	'Tick Export or Import, then tick the kinds of data: daily foods, recipe foods and food list foods. Done asks for a file for each kind. Export writes your own rows to XML files; the food list export leaves out the USDA food groups. Import reads files that hold your own user id: importing daily foods or recipes first deletes the ones you have, after you agree, and an imported food whose group and name are already in the food list replaces the stored one; a question lets you replace all, just this one, or stop.'),
	(10, 'Logged-In Users',
	'This window lists the users who are logged in. A user whose program ended without logging out stays on the list and cannot log in again; select that user and press Delete to remove the entry. Done saves the change and closes the window. Only the admin user can open this window.'),
	(11, 'Log In',
	'Enter your user id and your password, then press OK. The user id starts with a letter and holds letters and digits; the password holds letters and digits. In demo mode only the user guest with the password guest can log in. Cancel ends the program.'),
	(12, 'Recipe Foods',
	'This window lists the foods of the current recipe with the recipe''s totals below. Select chooses or creates a recipe; Add, Edit, Delete and Duplicate change its foods, and only the user who added a food can change it. Enter the serving size and type of the whole recipe, or press CalcServ to work it out in cups from the foods. Graph charts the recipe''s foods. On Done the recipe is saved, and its totals are stored in the food list under the group Recipes, so it can be eaten as a daily food.'),
	(13, 'Select a Recipe',
	'Type or pick a recipe name. Done makes it the current recipe, creating it when the name is new. Delete removes the recipe typed with its foods, when it is yours. Clear empties the box; Cancel keeps the current recipe.'),
	(14, 'Serial Number',
	'Enter the serial number and the unlock code that came with your licence, then press OK. To try the program, type demo as the serial number: in demo mode only the guest user can log in. Cancel ends the program.'),
	(15, 'Add or Edit a User',
	'Enter the user''s name, user id, password (twice) and security level. The user id has at least five characters, a letter and then letters or digits, and cannot be changed later; the password has at least six letters or digits. OK checks the entries and saves them; Cancel leaves without a change.'),
	(16, 'Users',
	'This window lists the users of the program. Add creates a user, up to the number the licence allows besides admin and guest. Edit changes a user''s name, password and security. Delete removes a user with all of that user''s days, recipes and foods. The admin and guest users cannot be edited or deleted. Changes are saved on Done. Only the admin user can open this window.'),
	(17, 'Recipe Graph',
	'The graph shows one nutrient for each food of the current recipe, as bars with a trend line, and the recipe''s total in the title. Choose the nutrient in the list below the graph. Done closes the graph.');

INSERT INTO tFoodGroup (FoodGroup) VALUES
	('Breads - USDA'),
	('Dairy and Eggs - USDA'),
	('Fats and Oils - USDA'),
	('Fruits - USDA'),
	('Grains - USDA'),
	('Legumes and Nuts - USDA'),
	('Poultry - USDA'),
	('Vegetables - USDA'),
	('Recipes');

INSERT INTO tServingType (ServingType, Factor) VALUES
	('Cup', 48),
	('Tbsp', 3),
	('Tsp', 1),
	('Each', 0),
	('Slice', 0),
	('Oz', 0),
	('Gram', 0);

-- Nutrients for the listed serving: calories; fats in g; cholesterol and sodium in mg; carbohydrates, fiber, sugar, protein in g.
INSERT INTO tFoods (UserId, FoodGroup, FoodName, ServingSize, ServingType, Calories, TotalFat, SaturatedFat,
	PolyUnsaturatedFat, MonoUnsaturatedFat, Cholesterol, Sodium, Carbohydrates, Fiber, Sugar, Protein) VALUES
	('admin', 'Fruits - USDA', 'Apple', 1, 'Each', 95, 0.3, 0.1, 0.1, 0.0, 0, 2, 25.1, 4.4, 18.9, 0.5),
	('admin', 'Fruits - USDA', 'Banana', 1, 'Each', 105, 0.4, 0.1, 0.1, 0.0, 0, 1, 27.0, 3.1, 14.4, 1.3),
	('admin', 'Fruits - USDA', 'Orange', 1, 'Each', 62, 0.2, 0.0, 0.0, 0.0, 0, 0, 15.4, 3.1, 12.2, 1.2),
	('admin', 'Vegetables - USDA', 'Broccoli chopped', 1, 'Cup', 31, 0.3, 0.0, 0.0, 0.0, 0, 30, 6.0, 2.4, 1.5, 2.6),
	('admin', 'Vegetables - USDA', 'Carrot', 1, 'Each', 25, 0.1, 0.0, 0.1, 0.0, 0, 42, 5.8, 1.7, 2.9, 0.6),
	('admin', 'Dairy and Eggs - USDA', 'Milk reduced fat', 1, 'Cup', 122, 4.8, 3.1, 0.2, 1.4, 20, 115, 11.7, 0.0, 12.3, 8.1),
	('admin', 'Dairy and Eggs - USDA', 'Egg large', 1, 'Each', 72, 4.8, 1.6, 1.0, 1.8, 186, 71, 0.4, 0.0, 0.2, 6.3),
	('admin', 'Dairy and Eggs - USDA', 'Cheddar Cheese', 1, 'Oz', 114, 9.4, 6.0, 0.3, 2.7, 30, 176, 0.4, 0.0, 0.1, 7.1),
	('admin', 'Breads - USDA', 'Whole Wheat Bread', 1, 'Slice', 81, 1.1, 0.2, 0.5, 0.2, 0, 146, 13.8, 1.9, 1.4, 4.0),
	('admin', 'Grains - USDA', 'White Rice cooked', 1, 'Cup', 205, 0.4, 0.1, 0.1, 0.1, 0, 2, 44.5, 0.6, 0.1, 4.3),
	('admin', 'Poultry - USDA', 'Chicken Breast roasted', 3, 'Oz', 140, 3.0, 0.9, 0.7, 1.1, 72, 63, 0.0, 0.0, 0.0, 26.4),
	('admin', 'Legumes and Nuts - USDA', 'Peanut Butter', 2, 'Tbsp', 188, 16.1, 3.3, 4.4, 7.6, 0, 147, 6.3, 1.9, 3.0, 8.0),
	('admin', 'Fats and Oils - USDA', 'Olive Oil', 1, 'Tbsp', 119, 13.5, 1.9, 1.4, 9.9, 0, 0, 0.0, 0.0, 0.0, 0.0);
