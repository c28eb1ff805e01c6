/*
 * Drives the whole program through its entry point against the MyDatabase connection setting. It
 * checks that closing the main form ends the run, that the form shows the first 100 customers with
 * the designed columns, and that the grid's column layout is saved and restored. RunProgram acts
 * on the form from Application.Idle once the form is shown, then closes it, so each run is one
 * full start-up and shutdown. The tests share the Customers table and the Layouts folder, which is
 * why the assembly turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MicroFour.StrataFrame.Application;
using MySqlConnector;
using UltraGridSampleCSharp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ProgramTests
{
    /// <summary>
    /// Caption and width of each visible column in display order, as VisibleColumns formats them:
    /// "Prefix 58" is a column captioned Prefix, 58 pixels wide.
    /// </summary>
    private static readonly string[] DesignedColumns = { "Prefix 58", "First Name 169", "Middle Name 114", "Last Name 178" };
    private static readonly string Layouts = Path.Combine(Application.StartupPath, "Layouts");

    [Fact]
    public void MainRunsMyFormAndEndsWhenItCloses()
    {
        // Stays null unless ShowGateway is raised; Assert.False then fails on null just as it does
        // on true.
        bool? gatewayAfterClose = null;
        Action<ShowGatewayEventArgs> gateway = e =>
        {
            gatewayAfterClose = e.ShowGatewayAfterMainFormClose;
            // Clearing the flag here ends the loop in RunApplication, so the program does not
            // start over whatever its own handler answered.
            e.ShowGatewayAfterMainFormClose = false;
        };
        // Hooked once Main has hooked the program's handler, so it sees the program's answer.
        RunProgram(form => StrataFrameApplication.ShowGateway += gateway);
        StrataFrameApplication.ShowGateway -= gateway;
        Assert.False(gatewayAfterClose);
    }

    [Fact]
    public void MyFormShowsTheFirst100CustomersInKeyOrderWithTheDesignedColumns()
    {
        // Rows are inserted from key 105 down, so seeing keys 1 to 100 in order proves the query's
        // sort and limit rather than the insertion order.
        FillCustomers(105);
        // With no saved layout, the grid keeps the columns set at design.
        DeleteLayouts();
        RunProgram(form =>
        {
            MyBaseUltraGrid grid = Grid(form);
            Assert.Equal(Enumerable.Range(1, 100), grid.Rows.Cast<DataGridViewRow>().Select(row => Convert.ToInt32(row.Cells["cust_pk"].Value)));
            Assert.Equal(DesignedColumns, VisibleColumns(grid));
        });
    }

    [Fact]
    public void ColumnLayoutIsSavedOnCloseAndRestoredOnTheNextStartUnlessTheFileIsBroken()
    {
        FillCustomers(3);
        DeleteLayouts();
        // A version-2 file with no bands; loading it changes no column.
        File.WriteAllText(Path.Combine(Layouts, "MyForm_grdCustomers_2.xml"), "<Layout />");
        RunProgram(form =>
        {
            // A close that a handler cancels leaves the form open with its rows.
            FormClosingEventHandler cancel = (sender, e) => e.Cancel = true;
            form.FormClosing += cancel;
            form.Close();
            form.FormClosing -= cancel;
            Assert.Equal(3, Grid(form).Rows.Count);
            DataGridViewColumn prefix = Grid(form).Columns["cust_Prefix"];
            prefix.Width = 90;
            // Past the last column, as a user drags it there.
            prefix.DisplayIndex = Grid(form).Columns.Count;
        });
        string saved = Path.Combine(Layouts, "MyForm_grdCustomers_3.xml");
        // After the close, only the version-3 file is left: the new layout was written and the
        // version-2 file is gone.
        Assert.Equal(new[] { saved }, Directory.GetFiles(Layouts, "MyForm_grdCustomers_*.xml"));
        string[] moved = { "First Name 169", "Middle Name 114", "Last Name 178", "Prefix 90" };
        RunProgram(form => Assert.Equal(moved, VisibleColumns(Grid(form))));

        // Truncated XML makes LoadFromXml throw, and the form must still start with its designed
        // columns.
        File.WriteAllText(saved, "<Layout><Band");
        RunProgram(form => Assert.Equal(DesignedColumns, VisibleColumns(Grid(form))));
    }

    /// <summary>
    /// Starts the program through its entry point, hands its main form to whenShown once shown,
    /// closes it and waits for the program to end.
    /// </summary>
    private static void RunProgram(Action<MyForm> whenShown)
    {
        MyForm shown = null;
        Exception failure = null;
        EventHandler idle = (sender, e) =>
        {
            // Idle fires many times; only the first visible MyForm is taken, and the shown check
            // stops later idles from acting on it again while it closes.
            MyForm form = Application.OpenForms.OfType<MyForm>().FirstOrDefault(f => f.Visible);
            if (form == null || shown != null)
            {
                return;
            }
            shown = form;
            try
            {
                whenShown(form);
            }
            catch (Exception ex)
            {
                // Kept rather than thrown so the form still closes and the run ends; it is
                // rethrown on the test thread afterwards.
                failure = ex;
            }
            form.Close();
        };
        Application.Idle += idle;
        try
        {
            // Blocks until Main returns, which needs the main form closed and ShowGateway to ask
            // for no further round.
            typeof(MyForm).Assembly.EntryPoint.Invoke(null, null);
        }
        finally
        {
            Application.Idle -= idle;
        }
        // Fails when no MyForm was ever visible during the run.
        Assert.NotNull(shown);
        if (failure != null)
        {
            throw failure;
        }
    }

    private static MyBaseUltraGrid Grid(MyForm form)
    {
        return (MyBaseUltraGrid)form.Controls.Find("grdCustomers", true).Single();
    }

    /// <summary>Caption and width of each visible column, in display order.</summary>
    private static IEnumerable<string> VisibleColumns(DataGridView grid)
    {
        return grid.Columns.Cast<DataGridViewColumn>().Where(column => column.Visible)
            .OrderBy(column => column.DisplayIndex).Select(column => column.HeaderText + " " + column.Width);
    }

    private static void DeleteLayouts()
    {
        Directory.CreateDirectory(Layouts);
        foreach (string file in Directory.GetFiles(Layouts, "MyForm_grdCustomers_*.xml"))
        {
            File.Delete(file);
        }
    }

    /// <summary>Replaces the customers of MyDatabase with count numbered ones, added from the last key down.</summary>
    private static void FillCustomers(int count)
    {
        // Same server and database that SetConnections builds for MyDatabase, so the program reads
        // these rows.
        MySqlConnectionStringBuilder server = new MySqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["MyDatabase"].ConnectionString) { Database = "MyDatabase" };
        using (MySqlConnection connection = new MySqlConnection(server.ConnectionString))
        {
            connection.Open();
            // Emptied first so the table holds exactly count rows, with keys 1 to count.
            new MySqlCommand("DELETE FROM Customers", connection).ExecuteNonQuery();
            for (int i = count; i > 0; i--)
            {
                MySqlCommand insert = new MySqlCommand("INSERT INTO Customers (cust_pk, cust_LastName) VALUES (@pk, @lastName)", connection);
                insert.Parameters.AddWithValue("@pk", i);
                insert.Parameters.AddWithValue("@lastName", "Customer" + i);
                insert.ExecuteNonQuery();
            }
        }
    }
}
