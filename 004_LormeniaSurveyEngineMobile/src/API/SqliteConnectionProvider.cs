using SQLite;

namespace Lormenia.SurveyEngine.Mobile.API
{
  public class SqliteConnectionProvider
  {
    public static void Initiailize()
    {
    }

    /// <summary>
    /// Dates are stored as ticks, so every connection to the same file must use the same setting to
    /// read them back correctly.
    /// </summary>
    public static SQLiteConnection Create(string databasePath)
    {
      return new SQLiteConnection(databasePath, storeDateTimeAsTicks: true);
    }

    public static SQLiteConnection Create(string databasePath, SQLiteOpenFlags flags, bool storeDateTimeAsTick)
    {
      return new SQLiteConnection(databasePath, flags, storeDateTimeAsTick);
    }

    public static SQLiteConnection Create(string databasePath, TableMapping tableMappings)
    {
      // Opens read/write and creates the file if it is missing, with dates stored as ticks.
      // sqlite-net builds each table's mapping from its type on first use, so the mapping is not
      // handed to the connection.
      return new SQLiteConnection(databasePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, true);
    }

    public static SQLiteConnection Create(string databasePath, SQLiteOpenFlags flags, TableMapping tableMapping, bool storeDateTimeAsTick)
    {
      return new SQLiteConnection(databasePath, flags, storeDateTimeAsTick);
    }
  }
}
