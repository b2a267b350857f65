using System;
using System.Data;
using System.Collections.Generic;

namespace Zalvofen
{
    class Payments
    {

        #region Queries

        /// <summary> Query payments of an invoice </summary>
        /// <param name="myId">The id of the selected invoice.</param>
        /// <returns>Returns query to obtain payment details from database table.</returns>
        private string QueryPayment(int myId)
        {
            string SQL = @"select
            invoice_payment_id as id,
            invoice_payment_date as date,
            invoice_payment_amount as amount,
            invoice_payment_remark as remark
            from tblinvoice_payment
            where invoice_payment_invoice_id = " + myId + @"
            order by invoice_payment_date desc, invoice_payment_amount;";
            return SQL;
        }
        #endregion

        #region Datatables

        /// <summary>
        /// Method to return datatable with payment properties.
        /// </summary>
        /// <param name="myDataTable">SQLite database table.</param>
        /// <returns>Returns datatable with correctly prepared payment properties.</returns>
        private DataTable ConvertPaymentsDataTable(DataTable myDataTable)
        {
            // Clone copies only the schema. The amount column must be retyped to string here,
            // before any row is added, because a DataColumn's DataType cannot change once it holds
            // data.
            DataTable dataTableNew = myDataTable.Clone();
            dataTableNew.Columns["amount"].DataType = typeof(string);

            foreach (DataRow dataRow in myDataTable.Rows)
            {
                DataRow myRow = dataTableNew.NewRow();

                myRow["id"] = dataRow["id"];
                // & evaluates both sides, and DBNull.ToString() gives an empty string, so the
                // length test does not throw. A null or empty date leaves the new row's date
                // unset.
                if (!DBNull.Value.Equals(dataRow["date"]) & dataRow["date"].ToString().Length > 0)
                {
                    myRow["date"] = Conversions.ToUserDate((string)dataRow["date"]);
                }
                myRow["amount"] = Conversions.LongToStringDecimal(Convert.ToInt32(dataRow["amount"]), 2);

                myRow["remark"] = dataRow["remark"];

                dataTableNew.Rows.Add(myRow);
            }
            return dataTableNew;
        }
        #endregion

        #region Save data

        /// <summary>
        /// Method to update payment details.
        /// </summary>
        /// <param name="paymentDetailData">Raw details of payment.</param>
        /// <param name="invoice_id">The id of the invoice the payment belongs to.</param>
        public void SaveInvoicePayment(List<string> paymentDetailData, int invoice_id)
        {
            // Changes the caller's list in place: index 1 holds the date and index 2 the amount,
            // scaled with the same 2 decimals used when reading.
            paymentDetailData[1] = Conversions.ToDate(paymentDetailData[1]);
            paymentDetailData[2] = Conversions.StringDecimalToLong(paymentDetailData[2], 2).ToString(); // Convert decimal to long

            // Appends to the caller's list, so reusing one list across calls adds another entry
            // each time.
            paymentDetailData.Add(invoice_id.ToString());
            string SQL = @"update tblinvoice_payment set invoice_payment_date = @invoice_payment_date, invoice_payment_amount = @invoice_payment_amount, invoice_payment_remark = @invoice_payment_remark where invoice_payment_id = @invoice_payment_id;";

            new SQLConnect().ExecutePreparedQuery(Globals.currentDatabase, SQL, paymentDetailData);
        }
        #endregion

        /// <summary> Get details of invoice payments </summary>
        /// <param name="myInvoiceId">The id of the selected invoice.</param>
        /// <returns> Returns Datatable </returns>
        public DataTable GetInvoicePayments(int myInvoiceId)
        {
            DataTable dataTableOld = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryPayment(myInvoiceId));
            return ConvertPaymentsDataTable(dataTableOld);
        }

        #region Database Transactions

        /// <summary> Method to add new invoice payment </summary>
        /// <param name="myId">The id of the selected invoice.</param>
        public void AddInvoicePayment(int myId)
        {
            // SQLite date('now') is the current UTC date as YYYY-MM-DD, and amount and remark are
            // left to the column defaults.
            string sqlQuery = "insert into tblinvoice_payment (invoice_payment_invoice_id, invoice_payment_date) values(" + myId + ", date('now'));";
            new SQLConnect().ExecuteQuery(Globals.currentDatabase, sqlQuery);
        }

        /// <summary> Method to delete invoice payment </summary>
        /// <param name="myId">The id of the selected payment.</param>
        public void DeleteInvoicePayment(int myId)
        {
            string SQL = "delete from tblinvoice_payment where invoice_payment_id = " + myId + ";";
            new SQLConnect().ExecuteQuery(Globals.currentDatabase, SQL);
        }
        #endregion
    }
}
