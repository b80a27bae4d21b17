using System;
using System.Data.SqlClient;

namespace pp
{
    public static class SQL
    {
        /// <summary>
        /// Połączenie z bazą WF-MAG, ustawiane przez program wywołujący
        /// </summary>
        public static String connStr;

        /// <summary>
        /// Wykonuje polecenie; przy błędzie zapisuje go w logu i zwraca false
        /// </summary>
        public static bool RunQuery(String query)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    {
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Log.AddLog(e.ToString());
                return false;
            }
        }
    }
}
