// Stand-in for the inspection system's data service, which can't be had here: it keeps the stored
// results in a SQLite database through Mono.Data.Sqlite, so no server has to run.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Mono.Data.Sqlite;

using IntactDataService.Common;

namespace IntactDataService
{
  public class DataService
  {
    private const string Schema =
      "CREATE TABLE IF NOT EXISTS TestPrograms (Id INTEGER PRIMARY KEY AUTOINCREMENT, ScriptFile TEXT, Name TEXT);" +
      "CREATE TABLE IF NOT EXISTS Tests (Id INTEGER PRIMARY KEY AUTOINCREMENT, TestProgramId INTEGER, TestDate INTEGER, EvalClass INTEGER, State INTEGER);" +
      "CREATE TABLE IF NOT EXISTS Images (TestId INTEGER, IsVideoImage INTEGER, Data BLOB);" +
      "CREATE TABLE IF NOT EXISTS MachineParameters (Id INTEGER PRIMARY KEY, Label TEXT);" +
      "INSERT OR IGNORE INTO MachineParameters (Id, Label) VALUES (1, 'Machine1');";

    private readonly string connectionString;

    /// <summary>
    /// Opens the database the connection string names and creates the schema where it lacks it.
    /// </summary>
    public DataService(string connectionString)
    {
      this.connectionString = connectionString;
      Execute(Schema);
    }

    /// <summary>
    /// Ids of the tests dated from..to (both inclusive), whose eval class and state are among the
    /// given ones; a null criterion is left out. maxCount -1 returns all ids. User infos are not
    /// stored, so they take no part in the search.
    /// </summary>
    public IEnumerable<long> SearchTestIdsExt2(int maxCount, DateTime? from, DateTime? to,
      IEnumerable<int> evalClasses, IEnumerable<int> states, IEnumerable<UserInfo> userInfos)
    {
      List<object> values = new List<object>();
      Func<object, string> parameter = value => { values.Add(value); return "@p" + (values.Count - 1); };
      string sql = "SELECT Id FROM Tests WHERE 1 = 1";
      if (from.HasValue)
        sql += " AND TestDate >= " + parameter(from.Value.Ticks);
      if (to.HasValue)
        sql += " AND TestDate <= " + parameter(to.Value.Ticks);
      if (evalClasses != null)
        sql += " AND EvalClass IN (" + string.Join(", ", evalClasses.Select(v => parameter(v))) + ")";
      if (states != null)
        sql += " AND State IN (" + string.Join(", ", states.Select(v => parameter(v))) + ")";
      // SQLite reads a negative limit as no limit.
      sql += " ORDER BY Id LIMIT " + parameter(maxCount);
      return Query(sql, r => r.GetInt64(0), values.ToArray());
    }

    public void DeleteTests(IEnumerable<long> ids)
    {
      InTransaction(connection =>
      {
        foreach (long id in ids)
        {
          Execute(connection, "DELETE FROM Images WHERE TestId = @p0", id);
          Execute(connection, "DELETE FROM Tests WHERE Id = @p0", id);
        }
      });
    }

    public Test LoadTest(long id)
    {
      return Query("SELECT t.Id, t.TestDate, t.EvalClass, t.State, p.Id, p.ScriptFile, p.Name FROM Tests t " +
        "JOIN TestPrograms p ON p.Id = t.TestProgramId WHERE t.Id = @p0",
        r => new Test
        {
          Id = r.GetInt64(0),
          TestDate = new DateTime(r.GetInt64(1)),
          EvalClass = (eEvalClass)r.GetInt32(2),
          State = (eTestState)r.GetInt32(3),
          TestProgram = new TestProgram { Id = r.GetInt64(4), ScriptFile = r.GetString(5), Name = r.GetString(6) }
        }, id).Single();
    }

    /// <summary>
    /// Puts the stored images, with their data, on the test.
    /// </summary>
    public void LoadImages(Test test)
    {
      test.Images = Query("SELECT TestId, IsVideoImage, Data FROM Images WHERE TestId = @p0",
        r => new Image { TestId = r.GetInt64(0), IsVideoImage = r.GetBoolean(1), Data = (byte[])r.GetValue(2) }, test.Id);
    }

    public MachineParameter GetMachineParameter(int id)
    {
      return Query("SELECT Label FROM MachineParameters WHERE Id = @p0",
        r => new MachineParameter { Label = r.GetString(0) }, id).Single();
    }

    /// <summary>
    /// Returns the stored test program with this script file and name, the one with this id where
    /// there are several, and stores it under a new id where this database lacks it.
    /// </summary>
    public TestProgram InitTestprogram(string scriptFile, string name, long id)
    {
      TestProgram testProgram = Query("SELECT Id FROM TestPrograms WHERE ScriptFile = @p0 AND Name = @p1 ORDER BY Id = @p2 DESC, Id LIMIT 1",
        r => new TestProgram { Id = r.GetInt64(0), ScriptFile = scriptFile, Name = name }, scriptFile, name, id).SingleOrDefault();
      return testProgram ?? new TestProgram
      {
        Id = Insert("INSERT INTO TestPrograms (ScriptFile, Name) VALUES (@p0, @p1)", scriptFile, name),
        ScriptFile = scriptFile,
        Name = name
      };
    }

    /// <summary>
    /// Id 0 stores the test as new and sets its new id; any other id updates the stored test.
    /// Its images are stored by SetImageData.
    /// </summary>
    public void PersistTest(Test test)
    {
      object[] values = { test.TestProgram.Id, test.TestDate.Ticks, (int)test.EvalClass, (int)test.State, test.Id };
      if (test.Id == 0)
        test.Id = Insert("INSERT INTO Tests (TestProgramId, TestDate, EvalClass, State) VALUES (@p0, @p1, @p2, @p3)", values);
      else
        Execute("UPDATE Tests SET TestProgramId = @p0, TestDate = @p1, EvalClass = @p2, State = @p3 WHERE Id = @p4", values);
    }

    public void SetImageData(IEnumerable<Image> images)
    {
      InTransaction(connection =>
      {
        foreach (Image image in images)
          Execute(connection, "INSERT INTO Images (TestId, IsVideoImage, Data) VALUES (@p0, @p1, @p2)",
            image.TestId, image.IsVideoImage, image.Data);
      });
    }

    private SqliteConnection Open()
    {
      SqliteConnection connection = new SqliteConnection(connectionString);
      connection.Open();
      return connection;
    }

    private List<T> Query<T>(string sql, Func<IDataRecord, T> read, params object[] values)
    {
      List<T> rows = new List<T>();
      using (SqliteConnection connection = Open())
      using (SqliteCommand command = Command(connection, sql, values))
      using (SqliteDataReader reader = command.ExecuteReader())
      {
        while (reader.Read())
          rows.Add(read(reader));
      }
      return rows;
    }

    /// <summary>
    /// Runs the insert and returns the id of the row inserted.
    /// </summary>
    private long Insert(string sql, params object[] values)
    {
      return Query(sql + "; SELECT last_insert_rowid()", r => r.GetInt64(0), values).Single();
    }

    private void Execute(string sql, params object[] values)
    {
      using (SqliteConnection connection = Open())
        Execute(connection, sql, values);
    }

    private static void Execute(SqliteConnection connection, string sql, params object[] values)
    {
      using (SqliteCommand command = Command(connection, sql, values))
        command.ExecuteNonQuery();
    }

    private void InTransaction(Action<SqliteConnection> work)
    {
      using (SqliteConnection connection = Open())
      using (SqliteTransaction transaction = connection.BeginTransaction())
      {
        work(connection);
        transaction.Commit();
      }
    }

    private static SqliteCommand Command(SqliteConnection connection, string sql, params object[] values)
    {
      SqliteCommand command = connection.CreateCommand();
      command.CommandText = sql;
      for (int i = 0; i < values.Length; i++)
        command.Parameters.AddWithValue("@p" + i, values[i]);
      return command;
    }
  }
}
