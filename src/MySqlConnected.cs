/*
 * Talks to a MySQL database using the connection string in pathsql. Start only tests the
 * connection, opening and closing it and logging success or the error message to servLog.
 * readMySql refills PlayerName and Email from every accounts row in reader order, so the two lists
 * stay index-aligned. setMySql inserts one fixed row.
 */
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MySqlConnected : MonoBehaviour
{

    public Text servLog;
    public int score;
    public string pathsql = "host=127.0.0.1;port=3306;user=root;password=;database=miniyu_db";
    public string player = string.Empty;
    public List<string> PlayerName = new List<string>();
    public List<int> Email = new List<int>();
    //попытачся узнать не существует ли ник для регистрации.
    // Use this for initialization
    void Start()
    {
        connectionMySql();
    }

    public void connectionMySql()
    {
        try
        {
            MySqlConnection connection = new MySqlConnection(pathsql);
            connection.Open();
            servLog.text += "Подключение к БД успешно...\n";
            connection.Close();
        }
        catch (System.Exception e)
        {
            servLog.text += "Ошибка при подключении к БД " + e.Message + "\n";
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void readMySql()
    {
        using MySqlConnection mySqlConnection = new MySqlConnection(pathsql);
        // The WHERE 1 condition is always true, so all rows are read.
        MySqlCommand myCommand = new MySqlCommand("SELECT * FROM accounts WHERE 1;");
        myCommand.Connection = mySqlConnection;
        mySqlConnection.Open();
        MySqlDataReader reader = myCommand.ExecuteReader();
        // The lists are cleared only after Open succeeds, so a failed connection throws out of
        // this method and leaves the previous contents intact.
        PlayerName.Clear();
        Email.Clear();
        while (reader.Read())
        {
            //читает все данные от запроса в таблице (запрос выше: SELECT * FROM accounts WHERE 1)
            //записываем все ники в лист для проверки не существующих ников при регистрации
            PlayerName.Add(reader["Username"].ToString());
            // The cast requires the column value to arrive as an int; a NULL or non-int value
            // throws InvalidCastException.
            Email.Add((int)reader["Email"]);
        }
        myCommand.Connection.Close();
        myCommand.Dispose();
        mySqlConnection.Close();
    }

    public void setMySql()
    {
        using MySqlConnection mySqlConnection = new MySqlConnection(pathsql);
        MySqlCommand myCommand = new MySqlCommand("INSERT INTO `accounts`( `Username`, `Password`, `Email`) VALUES ('TestMysql','TestMysql','1');");
        myCommand.Connection = mySqlConnection;
        mySqlConnection.Open();
        // ExecuteReader still runs the INSERT, and the following Read finds no rows; each call
        // adds the same row again.
        MySqlDataReader reader = myCommand.ExecuteReader();
        reader.Read();
        myCommand.Connection.Close();
        myCommand.Dispose();
        mySqlConnection.Close();

    }
}
