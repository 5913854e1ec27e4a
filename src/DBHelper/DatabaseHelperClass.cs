/*
 * Stores game progress in a local SQLite file in the user's Documents folder through the
 * sqlite-net library, with four record classes mapped to tables of the same names. Each public
 * method opens its own connection, does one read or write, and disposes the connection, so the
 * only state shared between calls is the static file path. CreateDatabase has to run before the
 * rest, because it creates the tables and seeds one tblScore row and one PowerInfo row. The
 * settings, date and power updates then always target the row with ID 1, which is the key SQLite's
 * auto-increment gives the first row inserted into an empty table. Level rows in tblStar are added
 * one at a time with Insert and later raised by UpdateLevelInfo.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

using SQLite;

namespace DBHelper
{
	public class DatabaseHelperClass
	{
        // Database name
        private static string DB_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "BubbleFishRescue.sqlite");


        /// <summary>
        /// Runs only when the database file is missing, so an existing file is never re-seeded or
        /// altered here. The two seeding Insert calls open their own connections while this one is
        /// still open.
        /// </summary>
        public void CreateDatabase()
        {
			if (!File.Exists (DB_PATH)) {
                using (SQLiteConnection dbConn = new SQLiteConnection(DB_PATH))
                {
                    dbConn.CreateTable<tblStar>();
                    dbConn.CreateTable<tblScore>();
                    dbConn.CreateTable<PowerInfo>();
                    dbConn.CreateTable<tblDailyTaskStauts>();
                    Insert(new tblScore("1"));//for First insert into Database
                    Insert(new PowerInfo()); //for default value
                }
			}
		}
		/// <summary>
		/// Returns the first tblStar row whose Level matches, or null when there is none.
		/// </summary>
		public tblStar ReadLevelInfo(int levelNumber)
		{
			using (SQLiteConnection dbConn = new SQLiteConnection (DB_PATH)) {
				return dbConn.Query<tblStar>("select * from tblStar where Level =" + levelNumber).FirstOrDefault();
			}
		}
        /// <summary>
        /// Reads the single seeded settings row (ID 1), or null if it was never created.
        /// </summary>
        public tblScore ReadLevelAndCoins()
        {
            using (SQLiteConnection dbConn = new SQLiteConnection(DB_PATH))
            {
                return dbConn.Query<tblScore>("select * from tblScore where ID =" + 1).FirstOrDefault();
            }
        }


        /// <summary>
        /// ToList runs the query before the connection is disposed, so the caller gets a detached
        /// collection, and edits to it are not written back.
        /// </summary>
        public ObservableCollection<tblScore> ReadModeInformation()
        {
            using (SQLiteConnection dbConn = new SQLiteConnection(DB_PATH))
            {
                return new ObservableCollection<tblScore>(dbConn.Table<tblScore>().ToList());
            }
        }

        public ObservableCollection<PowerInfo> ReadPowerInformation()
        {
            using (SQLiteConnection dbConn = new SQLiteConnection(DB_PATH))
            {
                return new ObservableCollection<PowerInfo>(dbConn.Table<PowerInfo>().ToList());
            }
        }


        /// <summary>
        /// Looks up the row by id and overwrites Level only. When no row matches, nothing is
        /// written.
        /// </summary>
        public void UpdateMainLevel(string levelNumber, int id)
        {
            using (SQLiteConnection dbConn = new SQLiteConnection(DB_PATH))
            {
                var existingconact = dbConn.Query<tblScore>("select * from tblScore where ID =" + id).FirstOrDefault();
                if (existingconact != null)
                {
                    existingconact.Level = levelNumber;
                    dbConn.RunInTransaction(() =>
                   {
                       dbConn.Update(existingconact);
                   });
                }
            }
        }

        /// <summary>
        /// Same lookup as the overload above, but it also replaces TotalCoin, which is stored as
        /// text.
        /// </summary>
        public void UpdateMainLevel(string levelNumber, int id,string totalCoins)
        {
            using (SQLiteConnection dbConn = new SQLiteConnection(DB_PATH))
            {
                var existingconact = dbConn.Query<tblScore>("select * from tblScore where ID =" + id).FirstOrDefault();
                if (existingconact != null)
                {
                    existingconact.Level = levelNumber;
                    existingconact.TotalCoin = totalCoins;
                    dbConn.RunInTransaction(() =>
                    {
                        dbConn.Update(existingconact);
                    });
                }
            }
        }

        /// <summary>
        /// Numbers 0 to 4 each pick one power counter to set to updatedValue and overwrite Coin
        /// with _totalCoins. Number 5 sets Coin to updatedValue instead. For example, (3, 5, 120)
        /// makes Bomb 5 and Coin 120. Any other number changes no field, but the unchanged row is
        /// still written.
        /// </summary>
        public void UpdatePowerInfo(int power_number, int updatedValue,int _totalCoins)
        {
            using (SQLiteConnection dbConn = new SQLiteConnection(DB_PATH))
            {
                var existingconact = dbConn.Query<PowerInfo>("select * from PowerInfo where ID =" +1).FirstOrDefault();
                if (existingconact != null)
                {
                    switch (power_number)
                    {
                        case 0:
                            existingconact.Hammer = updatedValue;
                            existingconact.Coin = _totalCoins;
                            break;
                        case 1: existingconact.RowBrush = updatedValue;
                            existingconact.Coin = _totalCoins;
                            break;
                        case 2: existingconact.ColorElemenator = updatedValue;
                            existingconact.Coin = _totalCoins;
                            break;
                        case 3: existingconact.Bomb = updatedValue;
                            existingconact.Coin = _totalCoins;
                            break;
                        case 4: existingconact.ColorBomb = updatedValue;
                            existingconact.Coin = _totalCoins;
                            break;
                        // This case takes its coin value from updatedValue, and _totalCoins is
                        // ignored.
                        case 5: existingconact.Coin = updatedValue;
                            break;

                    }
                    dbConn.RunInTransaction(() =>
                    {
                        dbConn.Update(existingconact);
                    });
                }
            }
        }
        /// <summary>
        /// Selects the text field by number: 0 is Sound, 1 is Music, 3 is Review and 4 is Launch.
        /// Any other number, including 2, leaves the row as it was but still runs the Update.
        /// </summary>
        public void UpdateInfo( int infoToUpdate, string updatedValue)
        {
            using (SQLiteConnection dbConn = new SQLiteConnection(DB_PATH))
            {
                var existingconact = dbConn.Query<tblScore>("select * from tblScore where ID =" + 1).FirstOrDefault();
                if (existingconact != null)
                {
                    switch (infoToUpdate)
                    {
                        case 0:
                            existingconact.Sound = updatedValue; break;
                        case 1:
                            existingconact.Music = updatedValue; break;
                        case 3:
                            existingconact.Review = updatedValue; break;
                        case 4:
                            existingconact.Launch = updatedValue; break; 

                    }
                    
                    dbConn.RunInTransaction(() =>
                    {
                        dbConn.Update(existingconact);
                    });
                }
            }
        }

        /// <summary>
        /// A day count of -10000 is a marker that sets only MobDate. Any other count sets Date and
        /// DayCount together. For example, (t, 4) gives Date = t and DayCount = 4, while (t,
        /// -10000) gives MobDate = t and leaves Date and DayCount unchanged.
        /// </summary>
        public void UpdateDateInfo( DateTime ServerTime ,int updatedDayCount)
        {
            using (SQLiteConnection dbConn = new SQLiteConnection(DB_PATH))
            {
                var existingconact = dbConn.Query<tblScore>("select * from tblScore where ID =" + 1).FirstOrDefault();
                if (existingconact != null)
                {
                    if (updatedDayCount == -10000)
                    {
                        existingconact.MobDate = ServerTime;
                    }
                    else
                    {
                        existingconact.Date = ServerTime;
                        existingconact.DayCount = updatedDayCount;
                    }


                    dbConn.RunInTransaction(() =>
                    {
                        dbConn.Update(existingconact);
                    });
                }
            }
        }


        public ObservableCollection<tblStar> ReadLevelInformation()
		{
			using (SQLiteConnection dbConn = new SQLiteConnection (DB_PATH)) {
				return new ObservableCollection<tblStar>(dbConn.Table<tblStar>().ToList());
			}
		}

        /// <summary>
        /// Keeps the best result per level. Star and Score are replaced only when the new value is
        /// numerically higher, while ExtraMove is always overwritten. Example: stored Star "2" and
        /// Score "1500", called with "1" and "1800", ends with Star "2" and Score "1800". When no
        /// row exists for the level, nothing happens, so the row must be inserted first.
        /// </summary>
        public void UpdateLevelInfo (string levelNumber,string Star,string Score,string Move)
		{
			using (SQLiteConnection dbConn = new SQLiteConnection (DB_PATH)) {
				// The level is passed as a bound parameter, so it is compared as the given string.
				var existingconact = dbConn.Query<tblStar> ("select * from tblStar where Level = ?", levelNumber).FirstOrDefault ();
				if (existingconact != null) {
					existingconact.Level = levelNumber;
                    // Convert.ToInt32 treats null as 0 but throws FormatException on non-numeric
                    // text, so both the stored and the incoming values must be digit strings.
                    if (Convert.ToInt32(existingconact.Star)< Convert.ToInt32(Star))
                    {
                        existingconact.Star = Star;
                    }
                    if (Convert.ToInt32(existingconact.Score) < Convert.ToInt32(Score))
                    {
                        existingconact.Score = Score;
                    }
                    
					existingconact.ExtraMove = Move;
					dbConn.RunInTransaction (() => {
						dbConn.Update (existingconact);
					});
				}
			}
		}





		/// <summary>
		/// Adds one level row. sqlite-net fills the auto-increment Id, so any Id set on the object
		/// is not used.
		/// </summary>
		public void Insert (tblStar newcontact)
		{
			using (SQLiteConnection dbConn = new SQLiteConnection (DB_PATH)) {
				dbConn.RunInTransaction (() => {
					dbConn.Insert (newcontact);
				});
			}
		}
        public void InsertTblDTS(tblDailyTaskStauts newcontact)
        {
            using (SQLiteConnection dbConn = new SQLiteConnection(DB_PATH))
            {
                dbConn.RunInTransaction(() =>
                {
                    dbConn.Insert(newcontact);
                });
            }
        }

        /// <summary>
        /// Matches the existing row by DTName, not by ID, and copies only DTState across. When no
        /// row matches, nothing is inserted, so InsertTblDTS has to come first.
        /// </summary>
        public void UpdateTblDTS(tblDailyTaskStauts  newcontact)
        {
            using (SQLiteConnection dbConn = new SQLiteConnection(DB_PATH))
            {
                var existingconact = dbConn.Query<tblDailyTaskStauts>("select * from tblDailyTaskStauts where DTName =" + newcontact.DTName).FirstOrDefault();

                if (existingconact != null)
                {
                    existingconact.DTState = newcontact.DTState;
                
                    dbConn.RunInTransaction(() =>
                    {
                        dbConn.Update(existingconact);
                    });
                }
            }
        }
        public ObservableCollection<tblDailyTaskStauts> ReadDailyTaskStatus()
        {
            using (SQLiteConnection dbConn = new SQLiteConnection(DB_PATH))
            {
                return new ObservableCollection<tblDailyTaskStauts>(dbConn.Table<tblDailyTaskStauts>().ToList());
            }
        }




        /// <summary>
        /// Used by CreateDatabase to seed the settings row that the ID 1 lookups rely on.
        /// </summary>
        public void Insert(tblScore lastLevelCoins)
        {
            using (SQLiteConnection dbConn = new SQLiteConnection(DB_PATH))
            {
                dbConn.RunInTransaction(() =>
                {
                    dbConn.Insert(lastLevelCoins);
                });
            }
        }

        /// <summary>
        /// Used by CreateDatabase to seed the power row with the default counts from the PowerInfo
        /// constructor.
        /// </summary>
        public void Insert(PowerInfo lastLevelCoins)
        {
            using (SQLiteConnection dbConn = new SQLiteConnection(DB_PATH))
            {
                dbConn.RunInTransaction(() =>
                {
                    dbConn.Insert(lastLevelCoins);
                });
            }
        }


        /// <summary>
        /// Finds the level row by its primary key and deletes it. An unknown Id does nothing.
        /// </summary>
        public void DeleteContact(int Id)
		{
			using (SQLiteConnection dbConn = new SQLiteConnection (DB_PATH)) {
				var existingconact = dbConn.Query<tblStar> ("select * from tblStar where Id =" + Id).FirstOrDefault ();
				if (existingconact != null) {
					dbConn.RunInTransaction (() => {
						dbConn.Delete (existingconact);
					});
				}
			}
		}
		/// <summary>
		/// Drops and recreates only tblStar, which removes every level row and restarts its ids.
		/// Scores, powers and daily tasks are left as they are.
		/// </summary>
		public void DeleteAllContact ()
		{
			using (SQLiteConnection dbConn = new SQLiteConnection (DB_PATH)) {
                
                dbConn.DropTable<tblStar> (); 
                dbConn.CreateTable<tblStar>();
                dbConn.Dispose();
                dbConn.Close();
			}
		}
    }


    /// <summary>
    /// Holds a single row of settings and progress, read and written by ID. Numeric and on/off
    /// values are kept as strings such as "0".
    /// </summary>
    public class tblScore
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Level { get; set; }
        public string Sound { get; set; }
        public string Music { get; set; }
        public string Launch { get; set; }
        public string Review { get; set; }
        public string Language { get; set; }
        public string TotalCoin { get; set; }
        public DateTime Date { get; set; }
        public DateTime MobDate { get; set; }
        public int DayCount { get; set; }
        /// <summary>
        /// sqlite-net needs this parameterless constructor to build objects from query results.
        /// </summary>
        public tblScore()
        {

        }

        /// <summary>
        /// Seed values for the first run: every text flag is "0", both dates get the same fixed
        /// placeholder and the day count is zero.
        /// </summary>
        public tblScore(string _level)
        {
            Level= _level;
            Launch ="0";
            Music = "0";
            Sound="0";
            Review = "0";
            Language = "0";
            TotalCoin = "0";
            Date = new DateTime(1988, 10, 21);
            MobDate = new DateTime(1988, 10, 21);
            DayCount = 0;

        }
    }

    /// <summary>
    /// One row per level. Star and Score are numeric strings that UpdateLevelInfo compares as
    /// integers.
    /// </summary>
    public class tblStar
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Level { get; set; }
        public string Star { get; set; }

        public string ExtraMove { get; set; }

        public string Score { get; set; }

        public tblStar()
        {

        }

        public tblStar(string _level,string _star,string _score, string _extraMove)
        {
            Level = _level;
            Star = _star;
            Score = _score;
            ExtraMove = _extraMove;

        }
    }

    /// <summary>
    /// One row of power-up counts plus a coin balance, stored as integers. PowerCount is not
    /// changed by any method in this class.
    /// </summary>
    public class PowerInfo
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }  
        public int PowerCount { get; set; }
        public int Hammer { get; set; }
        public int RowBrush { get; set; }
        public int ColorElemenator { get; set; }
        public int Bomb { get; set; }
        public int ColorBomb { get; set; }
        public int Coin { get; set; }
        /// <summary>
        /// These defaults give each power three uses and zero coins. The constructor also runs when
        /// rows are loaded, before the column values overwrite the defaults.
        /// </summary>
        public PowerInfo()
        {
            PowerCount = 0;
            Hammer = 3;
            RowBrush = 3;
            ColorElemenator = 3;
            Bomb = 3;
            ColorBomb =3;
            Coin = 0;
        }
    }

    /// <summary>
    /// One row per daily task, with the task number in DTName and its progress in DTState. Lookups
    /// use DTName, while ID is only the storage key.
    /// </summary>
    public class tblDailyTaskStauts
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int DTState { get; set; }
        public int DTName { get; set; }
        public tblDailyTaskStauts(int dtn, int dts)
        {
            DTName = dtn;
            DTState = dts;
        }

        /// <summary>
        /// Parameterless constructor that sqlite-net needs to materialise rows.
        /// </summary>
        public tblDailyTaskStauts()
        {

        }
    }

}
