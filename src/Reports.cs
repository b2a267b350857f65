/*
 * Builds the program's financial reports as DataTables ready for display. Each public Get method
 * runs one SQLite query from the QUERIES region against Globals.currentDatabase through a new
 * SQLConnect. It then passes the result to the private Convert method with the matching name. Each
 * Convert method rebuilds the table with its money columns retyped to string, reading each amount
 * with Convert.ToInt64 and filling it through Conversions.LongToStringDecimal with 2 decimals.
 * Most Convert methods finish with Conversions.StripZero, while the two customer reports return
 * their table directly. The class keeps no fields, so the reports can be requested in any order
 * and any number of times.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Zalvofen
{
    /// <summary>
    /// Each report is a pair: a query method that only returns SQL text, and a Get method that runs
    /// it and hands the table to a Convert method. The column aliases chosen in a query are the
    /// exact names its Convert method indexes. If an alias is renamed on one side only, the lookup
    /// on the other side fails at run time.
    /// </summary>
    class Reports
    {
        #region QUERIES

        /// <summary>
        /// Returns the SQL for the per-year invoice summary that GetInvoiceReport runs. The method
        /// builds text only and does not touch the database.
        /// </summary>
        private String QueryInvoiceReport()
        {
            // Rows come from v_vat_total_amounts joined to tblinvoice, and only invoices with
            // invoice_state_id above 1 take part. Payments are left-joined, so invoices without
            // payments still count. sum(invoice_payment_amount) is NULL for a year with no
            // payments at all, which is why open_amount wraps it in ifnull. Example: amounts 10000
            // and VAT 2100 with no payments give total_amount 12100, payment_amount NULL and
            // open_amount 12100.
            String myQuery = @"select
             strftime('%Y', invoice_date) as year,
             sum(total_invoice_amount) as amount,
             sum(total_vat_amount) as vat_amount,
             sum(total_invoice_amount + total_vat_amount) as total_amount,
             sum(invoice_payment_amount) as  payment_amount,
             sum(total_invoice_amount + total_vat_amount) - ifnull(sum(invoice_payment_amount), 0) as open_amount
             
             from v_vat_total_amounts
             left join v_invoice_payments on invoice_detail_invoice_id = invoice_payment_invoice_id
             join tblinvoice on invoice_id = invoice_detail_invoice_id
             where invoice_state_id > 1
             group by strftime('%Y', invoice_date)
             order by year;";

            return myQuery;
        }

        /// <summary>
        /// Returns the SQL for the per-year cost summary that GetCostReport runs. It is grouped on
        /// the four-character year text of cost_invoice_date.
        /// </summary>
        private String QueryCostReport()
        {
            // A cost counts as paid when cost_payment_date is exactly 10 characters long, the
            // length of a YYYY-MM-DD date, and as open for any other length, such as an empty
            // string. For a NULL payment date, length() is NULL and neither case matches. Such a
            // cost then adds 0 to both payment_amount and open_amount, though it still adds to
            // total_amount.
            String myQuery = @"select
                strftime('%Y', cost_invoice_date) as year,
                sum(cost_amount_exclusive_vat) as amount,
                sum(cost_vat_amount) as vat_amount,
                sum(cost_amount_exclusive_vat + cost_vat_amount) as total_amount,
                sum(case when length(cost_payment_date) = 10 then cost_amount_exclusive_vat + cost_vat_amount else 0 end) as payment_amount,
                sum(case when length(cost_payment_date) <> 10 then cost_amount_exclusive_vat + cost_vat_amount else 0 end) as open_amount
                from tblcost
                group by year
                order by year;";

            return myQuery;
        }

        /// <summary>
        /// Returns the SQL for the month-by-month cash flow that GetCashflowReport runs. It sets
        /// the money received on invoice payments against the money paid on costs whose payment
        /// date is 10 characters long, and coalesce treats a missing amount part as 0.
        /// </summary>
        private String QueryCashflowReport()
        {
            // The inner union all stacks invoice payments (amount received, 0 paid) on paid costs
            // (0 received, amount paid). union all keeps identical rows, so two equal payments in
            // one month both count. Cost rows take their column names from the first branch and
            // group under invoice_payment_year and invoice_payment_month. Sorting on the month
            // number text rather than the Dutch name keeps calendar order within each year, newest
            // year first. Example: 1000 received and 400 paid in a month give difference_amount
            // 600.
            String myQuery = @"select
             invoice_payment_year as year,
             case invoice_payment_month
               when '01' Then 'Januari' when '02' Then 'Februari' when '03' Then 'Maart' when '04' then 'April'
               when '05' Then 'Mei' when '06' Then 'Juni' when '07' Then 'Juli' when '08' then 'Augustus'
               when '09' Then 'September' when '10' Then 'Oktober' when '11' Then 'November' when '12' then 'December'
             end as month, 
             sum(invoice_amount_received) as received_amount,
             sum(cost_amount_paid) as payment_amount,
             sum(invoice_amount_received) - sum(cost_amount_paid) as difference_amount

            from

            (select * from

            (select
            strftime('%Y' , invoice_payment_date) as invoice_payment_year,
            strftime('%m' , invoice_payment_date) as invoice_payment_month,
            invoice_payment_amount as invoice_amount_received,
            0 as cost_amount_paid
            from tblinvoice_payment

            union all

            select
            strftime('%Y' , cost_payment_date) as cost_payment_year,
            strftime('%m' , cost_payment_date) as cost_payment_month,
            0 as invoice_amount_received,
            COALESCE(cost_amount_exclusive_vat, 0) + COALESCE(cost_vat_amount, 0) as cost_amount_paid
 
            from tblcost
            where length(cost_payment_date) = 10))
            group by invoice_payment_year, invoice_payment_month
            order by invoice_payment_year desc, invoice_payment_month;";

            return myQuery;
        }

        /// <summary>
        /// Returns the SQL for invoice amounts per VAT percentage and year, spread over twelve
        /// month columns, that GetMonthlyInvoicesReport runs. No invoice_state_id condition applies
        /// here, so every invoice joined from v_vat_amounts is counted.
        /// </summary>
        private String QueryMonthlyInvoicesReport()
        {
            // Three grouped branches label each VAT percentage and year as 'Bedrag'
            // (total_amount_per_vat), 'Btw' (vat_amount) and 'Totaal' (their sum). Each sum(case
            // ...) adds a line only to the column whose strftime('%m') matches, so an invoice
            // dated 2023-03-15 feeds only 'mrt'. Every branch carries its own label, so union
            // drops no rows. Rate 0 is filtered out after the union, and sorting on element gives
            // the order Bedrag, Btw, Totaal.
            String myQuery = @"select * from

            (select
            strftime('%Y', invoice_date) as year,
            invoice_detail_vat as vat_percentage,
            'Bedrag' as element,
            sum(case when strftime('%m', invoice_date) = '01' then total_amount_per_vat else 0 end) as 'jan',
            sum(case when strftime('%m', invoice_date) = '02' then total_amount_per_vat else 0 end) as 'feb',
            sum(case when strftime('%m', invoice_date) = '03' then total_amount_per_vat else 0 end) as 'mrt',
            sum(case when strftime('%m', invoice_date) = '04' then total_amount_per_vat else 0 end) as 'apr',
            sum(case when strftime('%m', invoice_date) = '05' then total_amount_per_vat else 0 end) as 'mei',
            sum(case when strftime('%m', invoice_date) = '06' then total_amount_per_vat else 0 end) as 'jun',
            sum(case when strftime('%m', invoice_date) = '07' then total_amount_per_vat else 0 end) as 'jul',
            sum(case when strftime('%m', invoice_date) = '08' then total_amount_per_vat else 0 end) as 'aug',
            sum(case when strftime('%m', invoice_date) = '09' then total_amount_per_vat else 0 end) as 'sep',
            sum(case when strftime('%m', invoice_date) = '10' then total_amount_per_vat else 0 end) as 'okt',
            sum(case when strftime('%m', invoice_date) = '11' then total_amount_per_vat else 0 end) as 'nov',
            sum(case when strftime('%m', invoice_date) = '12' then total_amount_per_vat else 0 end) as 'dec'
            from v_vat_amounts
            join tblinvoice on invoice_id = invoice_detail_invoice_id
            group by vat_percentage, year

            union

            select
            strftime('%Y', invoice_date) as year,
            invoice_detail_vat as vat_percentage,
            'Btw' as element,
            sum(case when strftime('%m', invoice_date) = '01' then vat_amount else 0 end) as 'jan',
            sum(case when strftime('%m', invoice_date) = '02' then vat_amount else 0 end) as 'feb',
            sum(case when strftime('%m', invoice_date) = '03' then vat_amount else 0 end) as 'mrt',
            sum(case when strftime('%m', invoice_date) = '04' then vat_amount else 0 end) as 'apr',
            sum(case when strftime('%m', invoice_date) = '05' then vat_amount else 0 end) as 'mei',
            sum(case when strftime('%m', invoice_date) = '06' then vat_amount else 0 end) as 'jun',
            sum(case when strftime('%m', invoice_date) = '07' then vat_amount else 0 end) as 'jul',
            sum(case when strftime('%m', invoice_date) = '08' then vat_amount else 0 end) as 'aug',
            sum(case when strftime('%m', invoice_date) = '09' then vat_amount else 0 end) as 'sep',
            sum(case when strftime('%m', invoice_date) = '10' then vat_amount else 0 end) as 'okt',
            sum(case when strftime('%m', invoice_date) = '11' then vat_amount else 0 end) as 'nov',
            sum(case when strftime('%m', invoice_date) = '12' then vat_amount else 0 end) as 'dec'
            from v_vat_amounts
            join tblinvoice on invoice_id = invoice_detail_invoice_id
            group by vat_percentage, year

            union

            select
            strftime('%Y', invoice_date) as year,
            invoice_detail_vat as vat_percentage,
            'Totaal' as element,
            sum(case when strftime('%m', invoice_date) = '01' then total_amount_per_vat + vat_amount else 0 end) as 'jan',
            sum(case when strftime('%m', invoice_date) = '02' then total_amount_per_vat + vat_amount else 0 end) as 'feb',
            sum(case when strftime('%m', invoice_date) = '03' then total_amount_per_vat + vat_amount else 0 end) as 'mrt',
            sum(case when strftime('%m', invoice_date) = '04' then total_amount_per_vat + vat_amount else 0 end) as 'apr',
            sum(case when strftime('%m', invoice_date) = '05' then total_amount_per_vat + vat_amount else 0 end) as 'mei',
            sum(case when strftime('%m', invoice_date) = '06' then total_amount_per_vat + vat_amount else 0 end) as 'jun',
            sum(case when strftime('%m', invoice_date) = '07' then total_amount_per_vat + vat_amount else 0 end) as 'jul',
            sum(case when strftime('%m', invoice_date) = '08' then total_amount_per_vat + vat_amount else 0 end) as 'aug',
            sum(case when strftime('%m', invoice_date) = '09' then total_amount_per_vat + vat_amount else 0 end) as 'sep',
            sum(case when strftime('%m', invoice_date) = '10' then total_amount_per_vat + vat_amount else 0 end) as 'okt',
            sum(case when strftime('%m', invoice_date) = '11' then total_amount_per_vat + vat_amount else 0 end) as 'nov',
            sum(case when strftime('%m', invoice_date) = '12' then total_amount_per_vat + vat_amount else 0 end) as 'dec'
            from v_vat_amounts
            join tblinvoice on invoice_id = invoice_detail_invoice_id
            group by vat_percentage, year)
            where vat_percentage <> 0
            order by year, vat_percentage, element;";

            return myQuery;
        }

        /// <summary>
        /// Returns the SQL for invoice amounts per VAT percentage and year, split into four quarter
        /// columns, that GetQuarterlyInvoicesReport runs.
        /// </summary>
        private String QueryQuarterlyInvoicesReport()
        {
            // Uses the same three-branch shape as the monthly query, but tests the month of
            // invoice_date against three-month IN lists, so a May invoice ('05') adds only to q2.
            // The zero-rate filter and the year, vat_percentage, element sort are unchanged,
            // giving three rows for each VAT rate in each year.
            String myQuery = @"select * from

            (select
            strftime('%Y', invoice_date) as year,
            invoice_detail_vat as vat_percentage,
            'Bedrag' as element,
            sum(case when strftime('%m', invoice_date) IN ('01', '02', '03') then total_amount_per_vat else 0 end) as q1,
            sum(case when strftime('%m', invoice_date) IN ('04', '05', '06') then total_amount_per_vat else 0 end) as q2,
            sum(case when strftime('%m', invoice_date) IN ('07', '08', '09') then total_amount_per_vat else 0 end) as q3,
            sum(case when strftime('%m', invoice_date) IN ('10', '11', '12') then total_amount_per_vat else 0 end) as q4
            from v_vat_amounts
            join tblinvoice on invoice_id = invoice_detail_invoice_id
            group by vat_percentage, year

            union

            select
            strftime('%Y', invoice_date) as year,
            invoice_detail_vat as vat_percentage,
            'Btw' as element,
            sum(case when strftime('%m', invoice_date) IN ('01', '02', '03') then vat_amount else 0 end) as q1,
            sum(case when strftime('%m', invoice_date) IN ('04', '05', '06') then vat_amount else 0 end) as q2,
            sum(case when strftime('%m', invoice_date) IN ('07', '08', '09') then vat_amount else 0 end) as q3,
            sum(case when strftime('%m', invoice_date) IN ('10', '11', '12') then vat_amount else 0 end) as q4
            from v_vat_amounts
            join tblinvoice on invoice_id = invoice_detail_invoice_id
            group by vat_percentage, year

            union

            select
            strftime('%Y', invoice_date) as year,
            invoice_detail_vat as vat_percentage,
            'Totaal' as element,
            sum(case when strftime('%m', invoice_date) IN ('01', '02', '03') then total_amount_per_vat + vat_amount else 0 end) as 'q1',
            sum(case when strftime('%m', invoice_date) IN ('04', '05', '06') then total_amount_per_vat + vat_amount else 0 end) as 'q2',
            sum(case when strftime('%m', invoice_date) IN ('07', '08', '09') then total_amount_per_vat + vat_amount else 0 end) as 'q3',
            sum(case when strftime('%m', invoice_date) IN ('10', '11', '12') then total_amount_per_vat + vat_amount else 0 end) as 'q4'
            from v_vat_amounts
            join tblinvoice on invoice_id = invoice_detail_invoice_id
            group by vat_percentage, year)
            where vat_percentage <> 0
            order by year, vat_percentage, element;";

            return myQuery;
        }

        /// <summary>
        /// Returns the SQL for the yearly invoice totals per VAT percentage that
        /// GetYearlyInvoicesReport runs, with one amount column in place of month or quarter
        /// columns.
        /// </summary>
        private String QueryYearlyInvoicesReport()
        {
            String myQuery = @"select * from

            (select
            strftime('%Y', invoice_date) as year,
            invoice_detail_vat as vat_percentage,
            'Bedrag' as element,
            sum(total_amount_per_vat) as amount
            from v_vat_amounts
            join tblinvoice on invoice_id = invoice_detail_invoice_id
            group by vat_percentage, year

            union

            select
            strftime('%Y', invoice_date) as year,
            invoice_detail_vat as vat_percentage,
            'Btw' as element,
            sum(vat_amount) as amount
            from v_vat_amounts
            join tblinvoice on invoice_id = invoice_detail_invoice_id
            group by vat_percentage, year

            union

            select
            strftime('%Y', invoice_date) as year,
            invoice_detail_vat as vat_percentage,
            'Totaal' as element,

            sum(total_amount_per_vat + vat_amount) as amount
            from v_vat_amounts
            join tblinvoice on invoice_id = invoice_detail_invoice_id
            group by vat_percentage, year)
            where vat_percentage <> 0
            order by year, vat_percentage, element;";

            return myQuery;
        }

        /// <summary>
        /// Returns the SQL for one summary line per customer that GetCustomerInvoicesReport runs.
        /// Only invoices with invoice_active not 0 and invoice_state_id above 1 are included.
        /// </summary>
        private String QueryCustomerInvoicesReport()
        {
            // tblinvoice drives the query and every other table is left-joined, so an invoice
            // without totals or payments still appears, counted as 0 through ifnull and coalesce.
            // Rows are grouped on invoice_customer_id, and SQLite fills the bare name column from
            // one row of the group. Example: invoices totalling 12100 and 6050 with one payment of
            // 12100 give total_amount 18150, payment_amount 12100 and open_amount 6050.
            String myQuery = @"select
                invoice_customer_name as name,
                sum(ifnull(total_invoice_amount, 0) + ifnull(total_vat_amount, 0)) as total_amount,
                sum(coalesce(invoice_payment_amount, 0)) as payment_amount,
                sum(ifnull(total_invoice_amount, 0) + ifnull(total_vat_amount, 0)) - sum(coalesce(invoice_payment_amount, 0)) as open_amount 
                from tblinvoice
                left join tblcustomer on customer_id = invoice_customer_id
                left join v_vat_total_amounts on invoice_id = invoice_detail_invoice_id
                left join v_invoice_payments on invoice_id = invoice_payment_invoice_id
                where invoice_active <> 0
                and invoice_state_id > 1
                group by invoice_customer_id
                order by name;";

            return myQuery;
        }

        /// <summary>
        /// Returns the SQL for the per-invoice version of the customer report that
        /// GetDetailedCustomerInvoicesReport runs. It has the same joins and filters but no
        /// grouping.
        /// </summary>
        private String QueryDetailedCustomerInvoicesReport()
        {
            // Each invoice gives one row with its own total, payment and open amount, each made
            // non-NULL by ifnull and coalesce. Rows are sorted by customer name and then
            // invoice_date, so each customer's invoices appear together in date order.
            String myQuery = @"select
                invoice_customer_name as name,
                invoice_date,
                ifnull(total_invoice_amount, 0) + ifnull(total_vat_amount, 0) as total_amount,
                coalesce(invoice_payment_amount, 0) as payment_amount,
                ifnull(total_invoice_amount, 0) + ifnull(total_vat_amount, 0) - coalesce(invoice_payment_amount, 0) as open_amount 
                from tblinvoice
                left join tblcustomer on customer_id = invoice_customer_id
                left join v_vat_total_amounts on invoice_id = invoice_detail_invoice_id
                left join v_invoice_payments on invoice_id = invoice_payment_invoice_id
                where invoice_active <> 0
                and invoice_state_id > 1
                order by invoice_customer_name, invoice_date;";

            return myQuery;
        }

        /// <summary>
        /// Returns the SQL for cost amounts per year spread over twelve month columns that
        /// GetMonthlyCostsReport runs. tblcost has no VAT percentage grouping, so each year has
        /// exactly three element rows.
        /// </summary>
        private String QueryMonthlyCostsReport()
        {
            // The branches sum cost_amount_exclusive_vat (Bedrag), cost_vat_amount (Btw) and their
            // total (Totaal) into the column for the month of cost_invoice_date. A cost dated in
            // November adds only to 'nov'. Costs count here by invoice date, whatever their
            // payment date.
            String myQuery = @"select * from

            (select
            strftime('%Y', cost_invoice_date) as year,
            'Bedrag' as element,
                        sum(case when strftime('%m', cost_invoice_date) = '01' then cost_amount_exclusive_vat else 0 end) as 'jan',
                        sum(case when strftime('%m', cost_invoice_date) = '02' then cost_amount_exclusive_vat else 0 end) as 'feb',
                        sum(case when strftime('%m', cost_invoice_date) = '03' then cost_amount_exclusive_vat else 0 end) as 'mrt',
                        sum(case when strftime('%m', cost_invoice_date) = '04' then cost_amount_exclusive_vat else 0 end) as 'apr',
                        sum(case when strftime('%m', cost_invoice_date) = '05' then cost_amount_exclusive_vat else 0 end) as 'mei',
                        sum(case when strftime('%m', cost_invoice_date) = '06' then cost_amount_exclusive_vat else 0 end) as 'jun',
                        sum(case when strftime('%m', cost_invoice_date) = '07' then cost_amount_exclusive_vat else 0 end) as 'jul',
                        sum(case when strftime('%m', cost_invoice_date) = '08' then cost_amount_exclusive_vat else 0 end) as 'aug',
                        sum(case when strftime('%m', cost_invoice_date) = '09' then cost_amount_exclusive_vat else 0 end) as 'sep',
                        sum(case when strftime('%m', cost_invoice_date) = '10' then cost_amount_exclusive_vat else 0 end) as 'okt',
                        sum(case when strftime('%m', cost_invoice_date) = '11' then cost_amount_exclusive_vat else 0 end) as 'nov',
                        sum(case when strftime('%m', cost_invoice_date) = '12' then cost_amount_exclusive_vat else 0 end) as 'dec'
            from tblcost
            group by year

            union

            select
            strftime('%Y', cost_invoice_date) as year,
            'Btw' as element,
                        sum(case when strftime('%m', cost_invoice_date) = '01' then cost_vat_amount else 0 end) as 'jan',
                        sum(case when strftime('%m', cost_invoice_date) = '02' then cost_vat_amount else 0 end) as 'feb',
                        sum(case when strftime('%m', cost_invoice_date) = '03' then cost_vat_amount else 0 end) as 'mrt',
                        sum(case when strftime('%m', cost_invoice_date) = '04' then cost_vat_amount else 0 end) as 'apr',
                        sum(case when strftime('%m', cost_invoice_date) = '05' then cost_vat_amount else 0 end) as 'mei',
                        sum(case when strftime('%m', cost_invoice_date) = '06' then cost_vat_amount else 0 end) as 'jun',
                        sum(case when strftime('%m', cost_invoice_date) = '07' then cost_vat_amount else 0 end) as 'jul',
                        sum(case when strftime('%m', cost_invoice_date) = '08' then cost_vat_amount else 0 end) as 'aug',
                        sum(case when strftime('%m', cost_invoice_date) = '09' then cost_vat_amount else 0 end) as 'sep',
                        sum(case when strftime('%m', cost_invoice_date) = '10' then cost_vat_amount else 0 end) as 'okt',
                        sum(case when strftime('%m', cost_invoice_date) = '11' then cost_vat_amount else 0 end) as 'nov',
                        sum(case when strftime('%m', cost_invoice_date) = '12' then cost_vat_amount else 0 end) as 'dec'
            from tblcost
            group by year

            union

            select
            strftime('%Y', cost_invoice_date) as year,
            'Totaal' as element,
                        sum(case when strftime('%m', cost_invoice_date) = '01' then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'jan',
                        sum(case when strftime('%m', cost_invoice_date) = '02' then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'feb',
                        sum(case when strftime('%m', cost_invoice_date) = '03' then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'mrt',
                        sum(case when strftime('%m', cost_invoice_date) = '04' then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'apr',
                        sum(case when strftime('%m', cost_invoice_date) = '05' then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'mei',
                        sum(case when strftime('%m', cost_invoice_date) = '06' then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'jun',
                        sum(case when strftime('%m', cost_invoice_date) = '07' then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'jul',
                        sum(case when strftime('%m', cost_invoice_date) = '08' then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'aug',
                        sum(case when strftime('%m', cost_invoice_date) = '09' then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'sep',
                        sum(case when strftime('%m', cost_invoice_date) = '10' then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'okt',
                        sum(case when strftime('%m', cost_invoice_date) = '11' then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'nov',
                        sum(case when strftime('%m', cost_invoice_date) = '12' then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'dec'
            from tblcost
            group by year)
            order by year, element;";

            return myQuery;
        }

        /// <summary>
        /// Returns the SQL for cost amounts per year split into four quarter columns that
        /// GetQuarterlyCostsReport runs.
        /// </summary>
        private String QueryQuarterlyCostsReport()
        {
            // Each quarter column picks its three months with an IN list, so a cost dated in
            // August ('08') adds only to q3. Like the monthly version, it yields Bedrag, Btw and
            // Totaal rows per year in that order.
            String myQuery = @"select * from

            (select
            strftime('%Y', cost_invoice_date) as year,
            'Bedrag' as element,
                        sum(case when strftime('%m', cost_invoice_date) IN ('01', '02', '03') then cost_amount_exclusive_vat else 0 end) as 'q1',
                        sum(case when strftime('%m', cost_invoice_date) IN ('04', '05', '06') then cost_amount_exclusive_vat else 0 end) as 'q2',
                        sum(case when strftime('%m', cost_invoice_date) IN ('07', '08', '09') then cost_amount_exclusive_vat else 0 end) as 'q3',
                        sum(case when strftime('%m', cost_invoice_date) IN ('10', '11', '12') then cost_amount_exclusive_vat else 0 end) as 'q4'
            from tblcost
            group by year

            union

            select
            strftime('%Y', cost_invoice_date) as year,
            'Btw' as element,
                        sum(case when strftime('%m', cost_invoice_date) IN ('01', '02', '03') then cost_vat_amount else 0 end) as 'q1',
                        sum(case when strftime('%m', cost_invoice_date) IN ('04', '05', '06') then cost_vat_amount else 0 end) as 'q2',
                        sum(case when strftime('%m', cost_invoice_date) IN ('07', '08', '09') then cost_vat_amount else 0 end) as 'q3',
                        sum(case when strftime('%m', cost_invoice_date) IN ('10', '11', '12') then cost_vat_amount else 0 end) as 'q4'
            from tblcost
            group by year

            union

            select
            strftime('%Y', cost_invoice_date) as year,
            'Totaal' as element,
                        sum(case when strftime('%m', cost_invoice_date) IN ('01', '02', '03') then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'q1',
                        sum(case when strftime('%m', cost_invoice_date) IN ('04', '05', '06') then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'q2',
                        sum(case when strftime('%m', cost_invoice_date) IN ('07', '08', '09') then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'q3',
                        sum(case when strftime('%m', cost_invoice_date) IN ('10', '11', '12') then (cost_amount_exclusive_vat + cost_vat_amount) else 0 end) as 'q4'
            from tblcost
            group by year)
            order by year, element;";

            return myQuery;
        }

        /// <summary>
        /// Returns the SQL for whole-year cost totals, with one amount column per Bedrag, Btw and
        /// Totaal row, grouped and sorted by year and then element.
        /// </summary>
        private String QueryYearlyCostsReport()
        {
            String myQuery = @"select * from

            (select
            strftime('%Y', cost_invoice_date) as year,
            'Bedrag' as element,
                sum (cost_amount_exclusive_vat) as 'amount'
            from tblcost
            group by year

            union

            select
            strftime('%Y', cost_invoice_date) as year,
            'Btw' as element,
                sum (cost_vat_amount) as 'amount'
            from tblcost
            group by year

            union

            select
            strftime('%Y', cost_invoice_date) as year,
            'Totaal' as element,
                sum (cost_amount_exclusive_vat + cost_vat_amount) as 'amount'
            from tblcost
            group by year)
            order by year, element;";

            return myQuery;
        }

        /// <summary>
        /// Returns the SQL that lists every cost counted as unpaid, one row per cost, that
        /// GetOpenCostsReport runs.
        /// </summary>
        private String QueryOpenCostsReport()
        {
            // A cost is listed when its payment date is not 10 characters long, for example an
            // empty string. A NULL payment date makes the condition NULL, so that row is left out.
            // open_amount treats a missing amount part as 0, while amount and vat_amount pass
            // through unchanged.
            String myQuery = @"Select
                cost_invoice_date as invoice_date,
                cost_description as description,
                cost_amount_exclusive_vat as amount,
                cost_vat_amount as vat_amount,
                coalesce(cost_amount_exclusive_vat, 0) + coalesce(cost_vat_amount,0) as open_amount
              from tblcost
              where length(cost_payment_date) <> 10
              order by cost_invoice_date;";

            return myQuery;
        }

        /// <summary>
        /// Returns the SQL for costs per year and category that GetCostsOverviewReport runs, with
        /// each month column holding amount plus VAT.
        /// </summary>
        private String QueryCostsOverviewReport()
        {
            // cost_total_amount sums the same amount-plus-VAT expression over the whole year, so
            // it equals the sum of the twelve month columns of its row. Example: 300 in 'jan' and
            // 200 in 'jun' give cost_total_amount 500. Rows are sorted by year and then category.
            String myQuery = @"select
            strftime('%Y', cost_invoice_date) as cost_year,
            cost_category,
            sum(case when strftime('%m', cost_invoice_date) = '01' then cost_amount_exclusive_vat + cost_vat_amount else 0 end) as 'jan',
            sum(case when strftime('%m', cost_invoice_date) = '02' then cost_amount_exclusive_vat + cost_vat_amount else 0 end) as 'feb',
            sum(case when strftime('%m', cost_invoice_date) = '03' then cost_amount_exclusive_vat + cost_vat_amount else 0 end) as 'mrt',
            sum(case when strftime('%m', cost_invoice_date) = '04' then cost_amount_exclusive_vat + cost_vat_amount else 0 end) as 'apr',
            sum(case when strftime('%m', cost_invoice_date) = '05' then cost_amount_exclusive_vat + cost_vat_amount else 0 end) as 'mei',
            sum(case when strftime('%m', cost_invoice_date) = '06' then cost_amount_exclusive_vat + cost_vat_amount else 0 end) as 'jun',
            sum(case when strftime('%m', cost_invoice_date) = '07' then cost_amount_exclusive_vat + cost_vat_amount else 0 end) as 'jul',
            sum(case when strftime('%m', cost_invoice_date) = '08' then cost_amount_exclusive_vat + cost_vat_amount else 0 end) as 'aug',
            sum(case when strftime('%m', cost_invoice_date) = '09' then cost_amount_exclusive_vat + cost_vat_amount else 0 end) as 'sep',
            sum(case when strftime('%m', cost_invoice_date) = '10' then cost_amount_exclusive_vat + cost_vat_amount else 0 end) as 'okt',
            sum(case when strftime('%m', cost_invoice_date) = '11' then cost_amount_exclusive_vat + cost_vat_amount else 0 end) as 'nov',
            sum(case when strftime('%m', cost_invoice_date) = '12' then cost_amount_exclusive_vat + cost_vat_amount else 0 end) as 'dec',
            sum(cost_amount_exclusive_vat + cost_vat_amount) as cost_total_amount

            from tblcost
            group by cost_year, cost_category
            order by cost_year, cost_category;";

            return myQuery;
        }

        #endregion

        /// <summary>
        /// Runs the invoice summary query on Globals.currentDatabase through a new SQLConnect and
        /// returns the converted table. Every public Get method below follows this same two-step
        /// path.
        /// </summary>
        public DataTable GetInvoiceReport()
        {
            DataTable reportTable = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryInvoiceReport());
            return ConvertInvoiceReport(reportTable);
        }

        /// <summary>
        /// Copies the invoice summary into a table whose amount columns are strings. Each amount is
        /// written with 2 decimals, and any amount that is NULL in the query result is written as
        /// null.
        /// </summary>
        private DataTable ConvertInvoiceReport(DataTable myDataTable)
        {

            // Clone copies the columns but not the rows. A DataColumn's DataType can only be
            // changed while the table holds no data, so the types are switched here, before the
            // loop adds any row.
            DataTable newDataTable = myDataTable.Clone();
            newDataTable.Columns["amount"].DataType = typeof(string);
            newDataTable.Columns["vat_amount"].DataType = typeof(string);
            newDataTable.Columns["total_amount"].DataType = typeof(string);
            newDataTable.Columns["payment_amount"].DataType = typeof(string);
            newDataTable.Columns["open_amount"].DataType = typeof(string);

            // Each source row becomes one new row, in the same order as the query's year sort.
            foreach (DataRow rowItem in myDataTable.Rows)
            {
                DataRow newDataRow = newDataTable.NewRow();

                // year keeps its original column type and is copied unchanged.
                newDataRow["year"] = rowItem["year"];
                // Each amount is checked for DBNull first because Convert.ToInt64 throws on
                // DBNull. A year without payments has a NULL payment_amount, and that cell gets
                // null instead of a formatted value.
                newDataRow["amount"] = rowItem["amount"] == DBNull.Value ? null
                    : Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["amount"]), 2);
                newDataRow["vat_amount"] = rowItem["vat_amount"] == DBNull.Value ? null
                    : Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["vat_amount"]), 2);
                newDataRow["total_amount"] = rowItem["total_amount"] == DBNull.Value ? null
                    : Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["total_amount"]), 2);
                newDataRow["payment_amount"] = rowItem["payment_amount"] == DBNull.Value ? null
                    : Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["payment_amount"]), 2);
                newDataRow["open_amount"] = rowItem["open_amount"] == DBNull.Value ? null
                    : Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["open_amount"]), 2);
                // The row must be added explicitly, because NewRow only creates a row with the
                // table's schema.
                newDataTable.Rows.Add(newDataRow);
            }

            // StripZero receives the finished table, and its return value, not newDataTable
            // itself, is what the caller gets.
            return Conversions.StripZero(newDataTable);
        }

        /// <summary>
        /// Runs the per-year cost summary query and converts its result in the same way as
        /// GetInvoiceReport.
        /// </summary>
        public DataTable GetCostReport()
        {
            DataTable reportTable = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryCostReport());
            return ConvertCostReport(reportTable);
        }

        /// <summary>
        /// Copies the cost summary into string amount columns without the DBNull checks used for
        /// invoices.
        /// </summary>
        private DataTable ConvertCostReport(DataTable myDataTable)
        {

            DataTable newDataTable = myDataTable.Clone();
            newDataTable.Columns["amount"].DataType = typeof(string);
            newDataTable.Columns["vat_amount"].DataType = typeof(string);
            newDataTable.Columns["total_amount"].DataType = typeof(string);
            newDataTable.Columns["payment_amount"].DataType = typeof(string);
            newDataTable.Columns["open_amount"].DataType = typeof(string);

            foreach (DataRow rowItem in myDataTable.Rows)
            {
                DataRow newDataRow = newDataTable.NewRow();
                newDataRow["year"] = rowItem["year"];
                // Without a DBNull check, every aggregated column must be non-NULL. A year whose
                // costs all have a NULL amount part would give a NULL sum, and Convert.ToInt64
                // would throw.
                newDataRow["amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["amount"]), 2);
                newDataRow["vat_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["vat_amount"]), 2);
                newDataRow["total_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["total_amount"]), 2);
                newDataRow["payment_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["payment_amount"]), 2);
                newDataRow["open_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["open_amount"]), 2);
                newDataTable.Rows.Add(newDataRow);
            }

            return Conversions.StripZero(newDataTable);
        }

        /// <summary>
        /// Runs the cash flow query and converts its result into one display row per year and
        /// month.
        /// </summary>
        public DataTable GetCashflowReport()
        {
            DataTable reportTable = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryCashflowReport());
            return ConvertCashflowReport(reportTable);
        }

        /// <summary>
        /// Retypes year and the three money columns to string and copies month as it is, since the
        /// query already turns month numbers into names.
        /// </summary>
        private DataTable ConvertCashflowReport(DataTable myDataTable)
        {

            DataTable newDataTable = myDataTable.Clone();
            newDataTable.Columns["year"].DataType = typeof(string);
            newDataTable.Columns["received_amount"].DataType = typeof(string);
            newDataTable.Columns["payment_amount"].DataType = typeof(string);
            newDataTable.Columns["difference_amount"].DataType = typeof(string);

            foreach (DataRow rowItem in myDataTable.Rows)
            {
                DataRow newDataRow = newDataTable.NewRow();

                // DBNull.ToString() returns an empty string, so a payment with a NULL date, which
                // gives a NULL year, shows as an empty year here instead of DBNull.
                newDataRow["year"] = rowItem["year"].ToString();
                // The month case expression has no else branch, so a month outside '01' to '12',
                // including a NULL date, arrives here as DBNull.
                newDataRow["month"] = rowItem["month"];
                // The received and paid sums are never NULL within a group, because each union
                // branch supplies 0 for the other column. These conversions therefore depend only
                // on the amounts themselves being present.
                newDataRow["received_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["received_amount"]), 2);
                newDataRow["payment_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["payment_amount"]), 2);
                newDataRow["difference_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["difference_amount"]), 2);
                newDataTable.Rows.Add(newDataRow);
            }

            return Conversions.StripZero(newDataTable);
        }

        /// <summary>
        /// Runs the monthly invoice query and converts its result into string columns per month.
        /// </summary>
        public DataTable GetMonthlyInvoicesReport()
        {
            DataTable reportTable = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryMonthlyInvoicesReport());
            return ConvertMonthlyInvoicesReport(reportTable);
        }

        /// <summary>
        /// Retypes vat_percentage and the twelve month columns to string. year and element stay as
        /// the query returned them.
        /// </summary>
        private DataTable ConvertMonthlyInvoicesReport(DataTable myDataTable)
        {
            DataTable newDataTable = myDataTable.Clone();
            newDataTable.Columns["vat_percentage"].DataType = typeof(string);
            newDataTable.Columns["jan"].DataType = typeof(string);
            newDataTable.Columns["feb"].DataType = typeof(string);
            newDataTable.Columns["mrt"].DataType = typeof(string);
            newDataTable.Columns["apr"].DataType = typeof(string);
            newDataTable.Columns["mei"].DataType = typeof(string);
            newDataTable.Columns["jun"].DataType = typeof(string);
            newDataTable.Columns["jul"].DataType = typeof(string);
            newDataTable.Columns["aug"].DataType = typeof(string);
            newDataTable.Columns["sep"].DataType = typeof(string);
            newDataTable.Columns["okt"].DataType = typeof(string);
            newDataTable.Columns["nov"].DataType = typeof(string);
            newDataTable.Columns["dec"].DataType = typeof(string);

            foreach (DataRow rowItem in myDataTable.Rows)
            {
                DataRow newDataRow = newDataTable.NewRow();

                // year is strftime text and element is one of the literal labels, so both are
                // copied without conversion.
                newDataRow["year"] = rowItem["year"];
                newDataRow["element"] = rowItem["element"];

                // The percentage goes through the Trim variant of the conversion, while the month
                // amounts use LongToStringDecimal. Both read the stored integer with 2 decimals.
                newDataRow["vat_percentage"] = Conversions.TrimLongToStringDecimal(Convert.ToInt64(rowItem["vat_percentage"]), 2);
                // Every month cell is a sum(case ... else 0), so it is 0 rather than NULL when
                // nothing fell in that month. It stays NULL only if the group's summed values are
                // themselves NULL.
                newDataRow["jan"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["jan"]), 2);
                newDataRow["feb"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["feb"]), 2);
                newDataRow["mrt"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["mrt"]), 2);
                newDataRow["apr"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["apr"]), 2);
                newDataRow["mei"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["mei"]), 2);
                newDataRow["jun"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["jun"]), 2);
                newDataRow["jul"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["jul"]), 2);
                newDataRow["aug"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["aug"]), 2);
                newDataRow["sep"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["sep"]), 2);
                newDataRow["okt"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["okt"]), 2);
                newDataRow["nov"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["nov"]), 2);
                newDataRow["dec"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["dec"]), 2);
                newDataTable.Rows.Add(newDataRow);
            }

            return Conversions.StripZero(newDataTable);
        }

        /// <summary>
        /// Runs the quarterly invoice query and converts its result into string columns per
        /// quarter.
        /// </summary>
        public DataTable GetQuarterlyInvoicesReport()
        {
            DataTable reportTable = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryQuarterlyInvoicesReport());
            return ConvertQuarterlyInvoicesReport(reportTable);
        }

        /// <summary>
        /// Follows the monthly invoice conversion, with q1 to q4 in place of the twelve month
        /// columns.
        /// </summary>
        private DataTable ConvertQuarterlyInvoicesReport(DataTable myDataTable)
        {
            DataTable newDataTable = myDataTable.Clone();
            newDataTable.Columns["vat_percentage"].DataType = typeof(string);
            newDataTable.Columns["q1"].DataType = typeof(string);
            newDataTable.Columns["q2"].DataType = typeof(string);
            newDataTable.Columns["q3"].DataType = typeof(string);
            newDataTable.Columns["q4"].DataType = typeof(string);

            foreach (DataRow rowItem in myDataTable.Rows)
            {
                DataRow newDataRow = newDataTable.NewRow();

                newDataRow["year"] = rowItem["year"];
                newDataRow["element"] = rowItem["element"];

                // The VAT percentage uses the Trim variant, matching the monthly and yearly
                // invoice reports.
                newDataRow["vat_percentage"] = Conversions.TrimLongToStringDecimal(Convert.ToInt64(rowItem["vat_percentage"]), 2);
                newDataRow["q1"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["q1"]), 2);
                newDataRow["q2"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["q2"]), 2);
                newDataRow["q3"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["q3"]), 2);
                newDataRow["q4"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["q4"]), 2);
                newDataTable.Rows.Add(newDataRow);
            }

            return Conversions.StripZero(newDataTable);
        }

        /// <summary>
        /// Runs the yearly invoice query and converts its result into a single string amount column
        /// per row.
        /// </summary>
        public DataTable GetYearlyInvoicesReport()
        {
            DataTable reportTable = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryYearlyInvoicesReport());
            return ConvertYearlyInvoicesReport(reportTable);
        }

        /// <summary>
        /// Converts only vat_percentage and amount. year and element pass through unchanged.
        /// </summary>
        private DataTable ConvertYearlyInvoicesReport(DataTable myDataTable)
        {
            DataTable newDataTable = myDataTable.Clone();
            newDataTable.Columns["vat_percentage"].DataType = typeof(string);
            newDataTable.Columns["amount"].DataType = typeof(string);

            foreach (DataRow rowItem in myDataTable.Rows)
            {
                DataRow newDataRow = newDataTable.NewRow();

                newDataRow["year"] = rowItem["year"];
                newDataRow["element"] = rowItem["element"];

                newDataRow["vat_percentage"] = Conversions.TrimLongToStringDecimal(Convert.ToInt64(rowItem["vat_percentage"]), 2);
                newDataRow["amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["amount"]), 2);
                newDataTable.Rows.Add(newDataRow);
            }

            return Conversions.StripZero(newDataTable);
        }

        /// <summary>
        /// Runs the grouped customer query and converts its result.
        /// </summary>
        public DataTable GetCustomerInvoicesReport()
        {
            DataTable reportTable = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryCustomerInvoicesReport());
            return ConvertCustomerInvoicesReport(reportTable);
        }

        /// <summary>
        /// Retypes name and the three amount columns to string and returns the table without
        /// StripZero.
        /// </summary>
        private DataTable ConvertCustomerInvoicesReport(DataTable myDataTable)
        {
            DataTable newDataTable = myDataTable.Clone();
            newDataTable.Columns["name"].DataType = typeof(string);
            newDataTable.Columns["total_amount"].DataType = typeof(string);
            newDataTable.Columns["payment_amount"].DataType = typeof(string);
            newDataTable.Columns["open_amount"].DataType = typeof(string);

            foreach (DataRow rowItem in myDataTable.Rows)
            {
                DataRow newDataRow = newDataTable.NewRow();

                newDataRow["name"] = rowItem["name"];

                // All three sums are built from ifnull and coalesce in the query, so for any
                // grouped row they are numbers and Convert.ToInt64 does not meet DBNull.
                newDataRow["total_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["total_amount"]), 2);
                newDataRow["payment_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["payment_amount"]), 2);
                newDataRow["open_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["open_amount"]), 2);
                newDataTable.Rows.Add(newDataRow);
            }

            // Unlike the year-based reports, this table is returned as built, with no StripZero
            // step.
            return newDataTable;
        }

        /// <summary>
        /// Runs the per-invoice customer query and converts its result.
        /// </summary>
        public DataTable GetDetailedCustomerInvoicesReport()
        {
            DataTable reportTable = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryDetailedCustomerInvoicesReport());
            return ConvertDetailedCustomerInvoicesReport(reportTable);
        }

        /// <summary>
        /// Same conversion as the grouped customer report, with invoice_date added. Rows keep the
        /// name and date order set by the query.
        /// </summary>
        private DataTable ConvertDetailedCustomerInvoicesReport(DataTable myDataTable)
        {
            DataTable newDataTable = myDataTable.Clone();
            newDataTable.Columns["name"].DataType = typeof(string);
            newDataTable.Columns["total_amount"].DataType = typeof(string);
            newDataTable.Columns["payment_amount"].DataType = typeof(string);
            newDataTable.Columns["open_amount"].DataType = typeof(string);

            foreach (DataRow rowItem in myDataTable.Rows)
            {
                DataRow newDataRow = newDataTable.NewRow();

                newDataRow["name"] = rowItem["name"];
                // invoice_date keeps its column type from the query and is copied unchanged.
                newDataRow["invoice_date"] = rowItem["invoice_date"];
                newDataRow["total_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["total_amount"]), 2);
                newDataRow["payment_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["payment_amount"]), 2);
                newDataRow["open_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["open_amount"]), 2);
                newDataTable.Rows.Add(newDataRow);
            }

            // Returned without StripZero, like the grouped customer report.
            return newDataTable;
        }

        /// <summary>
        /// Runs the monthly cost query and converts its result into string month columns.
        /// </summary>
        public DataTable GetMonthlyCostsReport()
        {
            DataTable reportTable = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryMonthlyCostsReport());
            return ConvertMonthlyCostsReport(reportTable);
        }

        /// <summary>
        /// Same twelve-column conversion as the monthly invoice report, but without a
        /// vat_percentage column, because the cost query does not group by rate.
        /// </summary>
        private DataTable ConvertMonthlyCostsReport(DataTable myDataTable)
        {
            DataTable newDataTable = myDataTable.Clone();
            newDataTable.Columns["jan"].DataType = typeof(string);
            newDataTable.Columns["feb"].DataType = typeof(string);
            newDataTable.Columns["mrt"].DataType = typeof(string);
            newDataTable.Columns["apr"].DataType = typeof(string);
            newDataTable.Columns["mei"].DataType = typeof(string);
            newDataTable.Columns["jun"].DataType = typeof(string);
            newDataTable.Columns["jul"].DataType = typeof(string);
            newDataTable.Columns["aug"].DataType = typeof(string);
            newDataTable.Columns["sep"].DataType = typeof(string);
            newDataTable.Columns["okt"].DataType = typeof(string);
            newDataTable.Columns["nov"].DataType = typeof(string);
            newDataTable.Columns["dec"].DataType = typeof(string);

            foreach (DataRow rowItem in myDataTable.Rows)
            {
                DataRow newDataRow = newDataTable.NewRow();

                newDataRow["year"] = rowItem["year"];
                newDataRow["element"] = rowItem["element"];

                // A month cell can be NULL only when all of that year's summed costs have a NULL
                // amount part, and Convert.ToInt64 would then throw.
                newDataRow["jan"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["jan"]), 2);
                newDataRow["feb"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["feb"]), 2);
                newDataRow["mrt"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["mrt"]), 2);
                newDataRow["apr"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["apr"]), 2);
                newDataRow["mei"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["mei"]), 2);
                newDataRow["jun"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["jun"]), 2);
                newDataRow["jul"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["jul"]), 2);
                newDataRow["aug"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["aug"]), 2);
                newDataRow["sep"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["sep"]), 2);
                newDataRow["okt"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["okt"]), 2);
                newDataRow["nov"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["nov"]), 2);
                newDataRow["dec"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["dec"]), 2);
                newDataTable.Rows.Add(newDataRow);
            }

            return Conversions.StripZero(newDataTable);
        }

        /// <summary>
        /// Runs the quarterly cost query and converts its result into string quarter columns.
        /// </summary>
        public DataTable GetQuarterlyCostsReport()
        {
            DataTable reportTable = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryQuarterlyCostsReport());
            return ConvertQuarterlyCostsReport(reportTable);
        }

        /// <summary>
        /// Converts q1 to q4 to strings and copies year and element unchanged.
        /// </summary>
        private DataTable ConvertQuarterlyCostsReport(DataTable myDataTable)
        {
            DataTable newDataTable = myDataTable.Clone();
            newDataTable.Columns["q1"].DataType = typeof(string);
            newDataTable.Columns["q2"].DataType = typeof(string);
            newDataTable.Columns["q3"].DataType = typeof(string);
            newDataTable.Columns["q4"].DataType = typeof(string);

            foreach (DataRow rowItem in myDataTable.Rows)
            {
                DataRow newDataRow = newDataTable.NewRow();

                newDataRow["year"] = rowItem["year"];
                newDataRow["element"] = rowItem["element"];

                newDataRow["q1"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["q1"]), 2);
                newDataRow["q2"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["q2"]), 2);
                newDataRow["q3"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["q3"]), 2);
                newDataRow["q4"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["q4"]), 2);
                newDataTable.Rows.Add(newDataRow);
            }

            return Conversions.StripZero(newDataTable);
        }

        /// <summary>
        /// Runs the open cost query and converts its one-row-per-cost result.
        /// </summary>
        public DataTable GetOpenCostsReport()
        {
            DataTable reportTable = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryOpenCostsReport());
            return ConvertOpenCostsReport(reportTable);
        }

        /// <summary>
        /// Retypes amount, vat_amount and open_amount to string. invoice_date and description keep
        /// their types and are copied as they are.
        /// </summary>
        private DataTable ConvertOpenCostsReport(DataTable myDataTable)
        {
            DataTable newDataTable = myDataTable.Clone();

            newDataTable.Columns["amount"].DataType = typeof(string);
            newDataTable.Columns["vat_amount"].DataType = typeof(string);
            newDataTable.Columns["open_amount"].DataType = typeof(string);

            foreach (DataRow rowItem in myDataTable.Rows)
            {
                DataRow newDataRow = newDataTable.NewRow();

                newDataRow["invoice_date"] = rowItem["invoice_date"];
                newDataRow["description"] = rowItem["description"];
                // amount and vat_amount come straight from tblcost without coalesce. A cost
                // missing either part reaches Convert.ToInt64 as DBNull and makes it throw, while
                // open_amount counts the missing part as 0.
                newDataRow["amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["amount"]), 2);
                newDataRow["vat_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["vat_amount"]), 2);
                newDataRow["open_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["open_amount"]), 2);
                newDataTable.Rows.Add(newDataRow);
            }

            return Conversions.StripZero(newDataTable);
        }

        /// <summary>
        /// Runs the per-category cost overview query and converts its result.
        /// </summary>
        public DataTable GetCostsOverviewReport()
        {
            DataTable reportTable = new SQLConnect().SelectQuery(Globals.currentDatabase, QueryCostsOverviewReport());
            return ConvertCostsOverviewReport(reportTable);
        }

        /// <summary>
        /// Retypes cost_year, the twelve month columns and cost_total_amount to string, leaving
        /// cost_category as the query typed it.
        /// </summary>
        private DataTable ConvertCostsOverviewReport(DataTable myDataTable)
        {
            DataTable newDataTable = myDataTable.Clone();
            newDataTable.Columns["cost_year"].DataType = typeof(string);
            newDataTable.Columns["jan"].DataType = typeof(string);
            newDataTable.Columns["feb"].DataType = typeof(string);
            newDataTable.Columns["mrt"].DataType = typeof(string);
            newDataTable.Columns["apr"].DataType = typeof(string);
            newDataTable.Columns["mei"].DataType = typeof(string);
            newDataTable.Columns["jun"].DataType = typeof(string);
            newDataTable.Columns["jul"].DataType = typeof(string);
            newDataTable.Columns["aug"].DataType = typeof(string);
            newDataTable.Columns["sep"].DataType = typeof(string);
            newDataTable.Columns["okt"].DataType = typeof(string);
            newDataTable.Columns["nov"].DataType = typeof(string);
            newDataTable.Columns["dec"].DataType = typeof(string);
            newDataTable.Columns["cost_total_amount"].DataType = typeof(string);

            foreach (DataRow rowItem in myDataTable.Rows)
            {
                DataRow newDataRow = newDataTable.NewRow();

                // cost_year and cost_category are copied unconverted. A NULL cost_invoice_date
                // gives a NULL year that stays DBNull in the new row.
                newDataRow["cost_year"] = rowItem["cost_year"];
                newDataRow["cost_category"] = rowItem["cost_category"];
                newDataRow["jan"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["jan"]), 2);
                newDataRow["feb"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["feb"]), 2);
                newDataRow["mrt"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["mrt"]), 2);
                newDataRow["apr"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["apr"]), 2);
                newDataRow["mei"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["mei"]), 2);
                newDataRow["jun"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["jun"]), 2);
                newDataRow["jul"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["jul"]), 2);
                newDataRow["aug"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["aug"]), 2);
                newDataRow["sep"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["sep"]), 2);
                newDataRow["okt"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["okt"]), 2);
                newDataRow["nov"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["nov"]), 2);
                newDataRow["dec"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["dec"]), 2);
                // The yearly total is converted in the same way as the month cells, so with 2
                // decimals it reads as the sum of the twelve displayed months.
                newDataRow["cost_total_amount"] = Conversions.LongToStringDecimal(Convert.ToInt64(rowItem["cost_total_amount"]), 2);
                newDataTable.Rows.Add(newDataRow);
            }

            // Like the other year-based reports, the result goes through StripZero before it is
            // returned.
            return Conversions.StripZero(newDataTable);
        }
    }
}
