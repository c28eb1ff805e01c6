using System.ComponentModel;
using System.Data.SqlClient;
using MicroFour.StrataFrame.Business;

namespace UltraGridSampleCSharp
{
    /// <summary>
    /// Business object over table Customers of the default data source ("MyDatabase").
    /// </summary>
    public class CustomersBO : BusinessLayer
    {
        public CustomersBO(IContainer container) : base(container)
        {
        }

        /// <summary>
        /// Fills the object with the first 100 customers in key order.
        /// </summary>
        public void FillTop100()
        {
            using (SqlCommand cmd = new SqlCommand("SELECT * FROM Customers ORDER BY cust_pk OFFSET 0 ROWS FETCH NEXT 100 ROWS ONLY"))
            {
                FillDataTable(cmd);
            }
        }
    }
}
