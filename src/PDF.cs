/*
 * Builds an invoice or payment-reminder PDF with MigraDocCore, saves it in the temp folder and
 * opens it. GenerateInvoice is the only public entry point. It reads layout settings and takes
 * either real data from the Invoices and Administration classes or a built-in one-row sample. It
 * then lays out logo, address frames, an optional reminder letter, the item table, totals, a VAT
 * breakdown and a footer in one section. The helpers return DataTables that are read by column
 * position, so the column order in each table is a contract between the helpers and the renderer.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using MigraDocCore.Rendering;
using System.Diagnostics;

namespace Zalvofen
{
	class PDF
	{
		static PDF()
		{
			// MigraDocCore needs an image loader registered before ImageSource.FromFile is used.
			// The static constructor runs before the first call into this class, so logos can load
			// with ImageSharp decoding into RGBA pixels.
			ImageSource.ImageSourceImpl = new PdfSharpCore.Utils.ImageSharpImageSource<SixLabors.ImageSharp.PixelFormats.Rgba32>();
		}

		/// <summary>
		/// Returns one invoice-header row. Every reader indexes its columns by position: 0 number,
		/// 1 date, 5–12 administration, 13–19 customer, 20 message, 21–22 footer lines, 23–25
		/// amounts. The sample row is built with that same order, and stateId is only passed on for
		/// real data.
		/// </summary>
		private static DataTable GetInvoiceProperties(int myId, bool actual, int stateId)
		{
			DataTable dt = new DataTable();

			if(actual == true)
			{
				// Real invoices are delegated to Invoices, which replaces the empty table created
				// above.
				dt = new Invoices().GetInvoiceProperties(myId, stateId);
			}
			else
			{
				dt.Columns.Add("invoice_number");
				dt.Columns.Add("invoice_date");
				dt.Columns.Add("invoice_customer_id");
				dt.Columns.Add("invoice_state_id");
				dt.Columns.Add("invoice_template_id");
				dt.Columns.Add("invoice_administration_name");
				dt.Columns.Add("invoice_administration_address");
				dt.Columns.Add("invoice_administration_town");
				dt.Columns.Add("invoice_administration_country");
				dt.Columns.Add("invoice_administration_email");
				dt.Columns.Add("invoice_administration_accountnumber");
				dt.Columns.Add("invoice_administration_vat_number");
				dt.Columns.Add("invoice_administration_kvk_number");
				dt.Columns.Add("invoice_customer_name");
				dt.Columns.Add("invoice_customer_attention");
				dt.Columns.Add("invoice_customer_address");
				dt.Columns.Add("invoice_customer_town");
				dt.Columns.Add("invoice_customer_country");
				dt.Columns.Add("invoice_customer_email");
				dt.Columns.Add("invoice_customer_vat_number");
				dt.Columns.Add("invoice_template_message");
				dt.Columns.Add("invoice_template_footer1");
				dt.Columns.Add("invoice_template_footer2");
				dt.Columns.Add("total_invoice_amount");
				dt.Columns.Add("total_vat_amount");
				dt.Columns.Add("total_amount");
				dt.Columns.Add("invoice_payment_amount");

				// Columns not set below, such as the administration country and e-mail, stay
				// DBNull and print as empty strings, so the frame helpers skip those optional
				// lines in the preview.
				DataRow dr = dt.NewRow();
				dr["invoice_number"] = "2023-0324";
				dr["invoice_date"] = "2023-04-23";
				dr["invoice_customer_id"] = "1";
				dr["invoice_state_id"] = "1";
				dr["invoice_template_id"] = "1";
				dr["invoice_administration_name"] = "Rijwielhandel Dekkers";
				dr["invoice_administration_address"] = "Baden Powellweg 123";
				dr["invoice_administration_town"] = "1234 AB - Rotterdam";
				dr["invoice_administration_accountnumber"] = "NL10 RABO 0123 4567 89";
				dr["invoice_administration_vat_number"] = "111234567B01";
				dr["invoice_administration_kvk_number"] = "12345678";
				dr["invoice_customer_name"] = "Janssen Graafwerken B.V.";
				dr["invoice_customer_attention"] = "G.H. Janssen";
				dr["invoice_customer_address"] = "Waalkade 45";
				dr["invoice_customer_town"] = "1234 GF - Zaltbommel";
				dr["invoice_customer_country"] = "Nederland";
				dr["invoice_customer_email"] = "gh.janssen@graaf-werken.example";
				dr["invoice_customer_vat_number"] = "12345678";
				dr["invoice_template_message"] = "Let op! Ons rekeningnummer is gewijzigd.";
                dr["invoice_template_footer1"] = "Gelieve dit bedrag binnen 30 dagen over te maken " +
									 "op het vermelde rekeningnummer onder vermelding van het factuurnummer.";
                dr["invoice_template_footer2"] = "";
                // Amounts are whole integers that the renderer formats with two decimals; 105936
                // equals the 87550 net plus the 18386 VAT set below.
                dr["total_invoice_amount"] = "105936";
				dr["total_vat_amount"] = "18386";
				dt.Rows.Add(dr);
			}

			return dt;
		}

		/// <summary>
		/// Returns the item rows, whose column set depends on unitsId. With 1 the columns are id,
		/// date, description, vat_percentage and amount; any other value adds number after date and
		/// total_amount at the end. The heading lookup and the cell filling both read these
		/// positions, so adding or reordering a column shifts every cell.
		/// </summary>
		private static DataTable GetInvoiceItems(int myId, bool actual, int unitsId)
		{
			DataTable dt = new DataTable();

			if (actual == true)
			{
				dt = new Invoices().GetPDFInvoiceItems(myId, unitsId);
			}
			else
			{
				dt.Clear();
				dt.Columns.Add("id");
				dt.Columns.Add("date");
                if (unitsId != 1) { dt.Columns.Add("number"); }
                dt.Columns.Add("description");
				dt.Columns.Add("vat_percentage");
                dt.Columns.Add("amount");
				if (unitsId != 1) { dt.Columns.Add("total_amount"); }
				
				DataRow dr = dt.NewRow();
				dr["id"] = "1";
				dr["date"] = "2021-04-23";
				dr["description"] = "Toerfiets model 'Mont Blanc'";
				// The renderer formats this with two decimal places, so 2100 stands for a rate of
				// 21.00.
				dr["vat_percentage"] = "2100";
                dr["amount"] = "87550";
				if (unitsId != 1) { dr["number"] = "100"; dr["total_amount"] = "87550"; }
				dt.Rows.Add(dr);
			}

			return dt;
		}

		/// <summary>
		/// Returns the invoice's net and VAT sums, which are read as ItemArray[1] and [2]; column 0
		/// holds the invoice id and is never displayed. An empty table makes GenerateInvoice skip
		/// both the totals table and the amount-due table.
		/// </summary>
		private static DataTable GetTotalAmounts(int myId, bool actual)
		{
			DataTable dt = new DataTable();
			
			if(actual == true)
			{ 
				dt = new Invoices().GetInvoiceTotalAmounts(myId);
			}
			else
			{
				dt.Clear();
				dt.Columns.Add("invoice_detail_invoice_id");
				dt.Columns.Add("total_invoice_amount");
				dt.Columns.Add("total_vat_amount");

				DataRow dr = dt.NewRow();
				dr["invoice_detail_invoice_id"] = "1";
                dr["total_invoice_amount"] = "87550";
                dr["total_vat_amount"] = "18386";
				dt.Rows.Add(dr);

			}
			return dt;
		}

		/// <summary>
		/// Reads the signature text of the administration with id 1 from the current database; it
		/// is printed only under reminder letters.
		/// </summary>
		private static string GetAdministrationSignature()
		{
			SQLConnect myCon = new SQLConnect();
			string strQuery = "select administration_signature from tbladministration where administration_id = 1;";
			return myCon.QueryField(Globals.currentDatabase, strQuery);
		}

		/// <summary>
		/// Fills a page-anchored frame with the sender's details, positioned by settings columns 5
		/// (left) and 6 (top) in millimetres. Property columns 5–7 and 10 always print, 8 and 9
		/// only when non-empty, and the labelled Btw and Kvk numbers close the block.
		/// </summary>
		private static void AddAdministrationFrame(TextFrame myAdminFrame, DataTable mySettings, DataTable myProperties)
		{
			double dLeft = double.Parse(mySettings.Rows[0][5].ToString());
			double dTop = double.Parse(mySettings.Rows[0][6].ToString());

			// Both address frames share the same fixed size from Globals, so only their positions
			// differ.
			myAdminFrame.Height = Unit.FromMillimeter(Globals.AddressFrameHeight);
			myAdminFrame.Width = Unit.FromMillimeter(Globals.AddressFrameWidth);
			myAdminFrame.RelativeHorizontal = RelativeHorizontal.Page;
			myAdminFrame.RelativeVertical = RelativeVertical.Page;
			myAdminFrame.Top = Unit.FromMillimeter(dTop);
			myAdminFrame.Left = Unit.FromMillimeter(dLeft);
			myAdminFrame.WrapFormat.DistanceLeft = Unit.FromMillimeter(dLeft);

			Paragraph Paragraph = myAdminFrame.AddParagraph();
			// Exact line spacing gives every line the same height, so the line count maps
			// predictably onto the fixed frame height.
			Paragraph.Format.LineSpacingRule = LineSpacingRule.Exactly;
			Paragraph.Format.LineSpacing = Constants.constLineSpacing;
			Paragraph.AddText(myProperties.Rows[0][5].ToString());
			Paragraph.AddLineBreak();
			Paragraph.AddText(myProperties.Rows[0][6].ToString());
			Paragraph.AddLineBreak();
			Paragraph.AddText(myProperties.Rows[0][7].ToString());
			Paragraph.AddLineBreak();
			
			if (myProperties.Rows[0][8].ToString().Length > 0)
			{
				Paragraph.AddText(myProperties.Rows[0][8].ToString());
				Paragraph.AddLineBreak();
			}

			if (myProperties.Rows[0][9].ToString().Length > 0)
            {
				Paragraph.AddText(myProperties.Rows[0][9].ToString());
				Paragraph.AddLineBreak();
			}

			Paragraph.AddText(myProperties.Rows[0][10].ToString());
			Paragraph.AddLineBreak();

			Paragraph.AddText("Btw nummer: " + myProperties.Rows[0][11].ToString());
			Paragraph.AddLineBreak();

			Paragraph.AddText("Kvk nummer: " + myProperties.Rows[0][12].ToString());
		}

		/// <summary>
		/// Same pattern for the recipient, positioned by settings columns 7 and 8. Name (13),
		/// address (15) and town (16) always print, and the attention line (14) gets a "T.a.v."
		/// prefix only when present.
		/// </summary>
		private static void AddCustomerFrame(TextFrame myCustFrame, DataTable mySettings, DataTable myProperties)
		{
			double dLeft = double.Parse(mySettings.Rows[0][7].ToString());
			double dTop = double.Parse(mySettings.Rows[0][8].ToString());

			myCustFrame.Height = Unit.FromMillimeter(Globals.AddressFrameHeight);
			myCustFrame.Width = Unit.FromMillimeter(Globals.AddressFrameWidth);
			myCustFrame.RelativeHorizontal = RelativeHorizontal.Page;
			myCustFrame.RelativeVertical = RelativeVertical.Page;
			myCustFrame.Top = Unit.FromMillimeter(dTop);
			myCustFrame.Left = Unit.FromMillimeter(dLeft);
			myCustFrame.WrapFormat.DistanceLeft = Unit.FromMillimeter(dLeft);

			Paragraph Paragraph = myCustFrame.AddParagraph();
			Paragraph.Format.LineSpacingRule = LineSpacingRule.Exactly;
			Paragraph.Format.LineSpacing = Constants.constLineSpacing;
			Paragraph.AddText(myProperties.Rows[0][13].ToString());
			Paragraph.AddLineBreak();

			if (myProperties.Rows[0][14].ToString().Length > 0)
            {
				Paragraph.AddText("T.a.v. " + myProperties.Rows[0][14].ToString());
				Paragraph.AddLineBreak();
            }

			Paragraph.AddText(myProperties.Rows[0][15].ToString());
			Paragraph.AddLineBreak();

			Paragraph.AddText(myProperties.Rows[0][16].ToString());

			// For the trailing optional fields (17–19) the line break comes before the text, so
			// the block never ends with an empty line, whichever fields are missing.
			if (myProperties.Rows[0][17].ToString().Length > 0)
			{
				Paragraph.AddLineBreak();
				Paragraph.AddText(myProperties.Rows[0][17].ToString());
			}

			if (myProperties.Rows[0][18].ToString().Length > 0)
            {
				Paragraph.AddLineBreak();
				Paragraph.AddText(myProperties.Rows[0][18].ToString());
			}

			if (myProperties.Rows[0][19].ToString().Length > 0)
            {
				Paragraph.AddLineBreak();
				Paragraph.AddText("Btw nummer: " + myProperties.Rows[0][19].ToString());
			}
		}

		/// <summary>
		/// myId selects the invoice; actual false renders a preview from sample data with guide
		/// lines. invoiceType 0 gives a plain invoice. Types 1, 2 and 3 prepend a letter with
		/// subject "Betalingsherinnering", "Aanmaning" or "Tweede aanmaning (aangetekend)", then
		/// repeat the invoice as a copy on the next page.
		/// </summary>
		public static void GenerateInvoice(int myId, bool actual, int invoiceType)
		{
			// Previews and id 0 are treated as state 1, so no state lookup reaches the database
			// for them.
			int iState = (myId == 0 || actual == false) ? 1 : new Invoices().GetStateId(myId);

			int iUnitsId, iLayoutId;
            // Below state 2 the administration-wide units and layout ids apply; from state 2 on,
            // the values stored with the invoice are read instead.
            if (iState < 2) { iUnitsId = new Administration().GetUnitId(); iLayoutId = new Administration().GetLayoutId(); }
			else { iUnitsId = new Invoices().GetUnitId(myId); iLayoutId = new Invoices().GetLayoutId(myId); }

			// Settings are read by column position: 1 top margin, 2 footer margin, 3 and 4 left
			// and right margins, 9–12 logo left, top, height and file path, 13 the gap before the
			// body text. Columns 5–8 are read by the frame helpers, and a non-numeric value makes
			// double.Parse throw.
			DataTable dtSettings = new Administration().GetSettings();
			double dAddressMarginTop = double.Parse(dtSettings.Rows[0][1].ToString());
			double dFooterMargin = double.Parse(dtSettings.Rows[0][2].ToString());
			double dAddressMarginLeft = double.Parse(dtSettings.Rows[0][3].ToString());
			double dAddressMarginRight = double.Parse(dtSettings.Rows[0][4].ToString());
			double dLogoMarginLeft = double.Parse(dtSettings.Rows[0][9].ToString());
			double dLogoMarginTop = double.Parse(dtSettings.Rows[0][10].ToString());
			double dLogoHeight = double.Parse(dtSettings.Rows[0][11].ToString());
			string sLogoImage = dtSettings.Rows[0][12].ToString();
			double dDistanceToText = double.Parse(dtSettings.Rows[0][13].ToString());

			//Initialize and define Document
			Document document = new Document();
			document.Info.Title = "Created with MigraDoc";
			document.Info.Author = "Zalvofen";

			// The same footer value is reused below as the bottom page margin.
			document.DefaultPageSetup.FooterDistance = dFooterMargin;

			//Prepare styles use for text and tables
			Style style = document.Styles["Normal"];
			style.Font.Name = "Verdana";
			style.Font.Size = 10;

			style = document.Styles.AddStyle("Reference", "Normal");
			// The right-aligned tab stop sits at the content width, so text after a tab in this
			// style ends at the right margin. For example, a 210 mm page with 20 mm margins on
			// each side puts the stop at 170 mm.
			double dCentreWidth = Globals.pageWidth - dAddressMarginLeft - dAddressMarginRight;
			style.ParagraphFormat.TabStops.AddTabStop(Unit.FromMillimeter(dCentreWidth), TabAlignment.Right);

			// Large tomato-coloured text, used only for the status stamp further down.
			style = document.Styles.AddStyle("Red", "Normal");
			style.Font.Color = MigraDocCore.DocumentObjectModel.Colors.Tomato;
			style.Font.Size = 20;

			//Create section with address and logo frame
			Section MySection = document.AddSection();
			// Margins come from the settings in millimetres and bound all flowing text; the frames
			// and logo are positioned against the page instead.
			MySection.PageSetup.TopMargin = Unit.FromMillimeter(dAddressMarginTop);
			MySection.PageSetup.RightMargin = Unit.FromMillimeter(dAddressMarginRight);
			MySection.PageSetup.LeftMargin = Unit.FromMillimeter(dAddressMarginLeft);
			MySection.PageSetup.BottomMargin = Unit.FromMillimeter(dFooterMargin);

			//Add separator frame is not final layout
			if (actual == false)
			{
				// The dashed silver frame outlines the area inside the margins. Its height is the
				// page height minus the top margin and the footer margin, showing the usable
				// region on previews only.
				TextFrame myFrame = MySection.AddTextFrame();
				myFrame.WrapFormat.Style = WrapStyle.None;
				myFrame.WrapFormat.DistanceLeft = Unit.FromMillimeter(dAddressMarginLeft);
				myFrame.WrapFormat.DistanceTop = Unit.FromMillimeter(dAddressMarginTop);
				myFrame.RelativeHorizontal = RelativeHorizontal.Page;
				myFrame.RelativeVertical = RelativeVertical.Page;
				myFrame.Width = Unit.FromMillimeter(Globals.pageWidth - dAddressMarginLeft - dAddressMarginRight);
				myFrame.Height = Unit.FromMillimeter(Globals.pageHeight - dAddressMarginTop - dFooterMargin);
				myFrame.LineFormat.Width = "1pt";
				myFrame.LineFormat.DashStyle = DashStyle.Dash;
				myFrame.LineFormat.Color = MigraDocCore.DocumentObjectModel.Colors.Silver;
			}

			//Add image if exist
			if (File.Exists(sLogoImage))
			{
				// A missing path leaves the logo out without error; LockAspectRatio lets the width
				// follow the configured height.
				Image image = MySection.AddImage(ImageSource.FromFile(sLogoImage));
				image.Height = Unit.FromMillimeter(dLogoHeight);
				image.LockAspectRatio = true;
				image.RelativeVertical = RelativeVertical.Page;
				image.RelativeHorizontal = RelativeHorizontal.Page;
				image.Top = Unit.FromMillimeter(dLogoMarginTop);
				image.Left = Unit.FromMillimeter(dLogoMarginLeft);
				image.WrapFormat.DistanceLeft = Unit.FromMillimeter(dLogoMarginLeft);
				image.WrapFormat.Style = WrapStyle.None;
			}

			// Every later read uses Rows[0] of the properties table, so an empty result makes
			// those reads throw.
			DataTable dtProperties = GetInvoiceProperties(myId, actual, iState);
			DataTable dtTotalAmounts = GetTotalAmounts(myId, actual);

			//Add administration info frame
			TextFrame myAdminFrame = MySection.AddTextFrame();
			AddAdministrationFrame(myAdminFrame, dtSettings, dtProperties);

			//Add customer info frame
			TextFrame myCustFrame = MySection.AddTextFrame();
			AddCustomerFrame(myCustFrame, dtSettings, dtProperties);

			//If invoicetype is > 0 add reference field
			if (invoiceType > 0)
            {
				// The letter shares the section with the invoice; SpaceBefore pushes its first
				// line down by the same gap as the invoice body so it starts below the address
				// frames.
				Paragraph Paragraph = MySection.AddParagraph();
				Paragraph.Format.SpaceBefore = Unit.FromMillimeter(dDistanceToText);
				Paragraph.Style = "Reference";
				Paragraph.AddText("Betreft: ");
				// Only types 1–3 have their own wording; any other positive value still prints the
				// letter with "Betreft:" and the shared sentences, but without type-specific text.
				switch (invoiceType)
				{
					case 1:
						Paragraph.AddText("Betalingsherinnering");
						break;
					case 2:
						Paragraph.AddText("Aanmaning");
						break;
					case 3:
						Paragraph.AddText("Tweede aanmaning (aangetekend)");
						break;
				}
				
				Paragraph.AddTab();
				// The letter carries today's date; the "yyy" pattern prints the year with at least
				// three digits, so a four-digit year shows in full.
				Paragraph.AddText(DateTime.Today.ToString("d-M-yyy"));
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();

                Paragraph.AddText("Geachte heer, mevrouw,");
                Paragraph.AddLineBreak();
                Paragraph.AddLineBreak();
                Paragraph.AddLineBreak();

				switch (invoiceType)
				{
					case 1:
                        Paragraph.AddText("Uit onze administratie is gebleken dat er nog geen betaling is ontvangen van " +
							        "de onderstaande factuur, waarvan de betalingstermijn inmiddels is verstreken.");
                        break;
					case 2:
                        Paragraph.AddText("Uit onze administratie is gebleken dat er, ook na onze " +
            							"eerste herinnering, nog geen betaling is ontvangen van de " +
            							"onderstaande factuur, waarvan de betalingstermijn inmiddels ruimschoots is verstreken.");
                        break;
					case 3:
                        Paragraph.AddText("Tot op heden blijft u in gebreke met de betaling van de onderstaande factuur, waarvan de betalingstermijn inmiddels onaanvaardbaar is overschreden. " +
								        "Voor deze factuur is u al eerder een herinnering gezonden. " +
								        "Desondanks is betaling nadien uitgebleven.");
                        break;
				}
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				Paragraph.AddText("Factuurnummer: " + dtProperties.Rows[0][0].ToString());
				Paragraph.AddLineBreak();
				Paragraph.AddText("Factuurdatum: " + Conversions.ToUserDate(dtProperties.Rows[0][1].ToString()));
				Paragraph.AddLineBreak();
				// The amount due comes from property column 25 and is formatted with two decimals;
				// Convert.ToInt64 throws if that cell is empty or DBNull.
				Paragraph.AddText("Te betalen: € " + Conversions.LongToStringDecimal(Convert.ToInt64(dtProperties.Rows[0][25]), 2));
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				switch (invoiceType)
				{
					case 1:
						Paragraph.AddText("Wij verzoeken u vriendelijk doch dringend het verschuldigde bedrag o.v.v. het factuurnummer over te maken op het bovengenoemde bankrekeningnummer.");
						break;
					case 2:
						Paragraph.AddText("Hierbij wordt u vriendelijk doch dringend verzocht de " +
										"rekening zo spoedig mogelijk, doch uiterlijk binnen 5 " +
										"werkdagen na dagtekening van deze brief over te maken op het bovengenoemde bankrekeningnummer.");
						Paragraph.AddLineBreak();
						Paragraph.AddLineBreak();
						Paragraph.AddText("Indien uw betaling niet door ons is ontvangen binnen de gestelde termijn, zijn wij genoodzaakt deze vordering uit handen te geven." +
										"Wij willen u erop wijzen dat de hieraan verbonden kosten – conform de contractuele bepalingen – geheel voor uw rekening zijn.");
						break;
					case 3:
						Paragraph.AddText("Vriendelijk doch dringend wordt u verzocht hiervoor zorg te dragen. " +
										"Uw betaling dient uiterlijk binnen 7 dagen na dagtekening van deze brief op het bovengenoemde bankrekeningnummer bijgeschreven zijn.");
						Paragraph.AddLineBreak();
						Paragraph.AddLineBreak();
						Paragraph.AddText("Indien tijdige betaling onverhoopt uitblijft, zijn wij genoodzaakt de vordering ter incasso uit handen te geven. " +
										"In dat geval zal tevens aanspraak worden gemaakt op vergoeding van de verschuldigde rente en buitengerechtelijke incassokosten.");
						break;
				}
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				Paragraph.AddText("Mocht deze brief uw betaling hebben gekruist, gelieve deze brief dan als niet verzonden te beschouwen.");
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				Paragraph.AddText("Hoogachtend,");
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				// Column 5, the administration name, is used as the sender under the closing.
				Paragraph.AddText(dtProperties.Rows[0][5].ToString());
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				// Six line breaks above the signature text leave blank space between it and the
				// sender name.
				Paragraph.AddText(GetAdministrationSignature());
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				Paragraph.AddLineBreak();
				Paragraph.AddText("Bijlage: Kopie factuur " + dtProperties.Rows[0][0].ToString());

				//Start new page for attachment
				MySection.AddPageBreak();

				//Add administration info frame for attachment
				TextFrame myAdminFrame2 = MySection.AddTextFrame();
				AddAdministrationFrame(myAdminFrame2, dtSettings, dtProperties);

				//Add customer info frame for attachment
				TextFrame myCustFrame2 = MySection.AddTextFrame();
				AddCustomerFrame(myCustFrame2, dtSettings, dtProperties);

				//Add logo to attachement
				if (File.Exists(sLogoImage))
				{
					Image image = MySection.AddImage(ImageSource.FromFile(sLogoImage));
					image.Height = Unit.FromMillimeter(dLogoHeight);
					image.LockAspectRatio = true;
					image.RelativeVertical = RelativeVertical.Page;
					image.RelativeHorizontal = RelativeHorizontal.Page;
					image.Top = Unit.FromMillimeter(dLogoMarginTop);
					image.Left = Unit.FromMillimeter(dLogoMarginLeft);
					image.WrapFormat.DistanceLeft = Unit.FromMillimeter(dLogoMarginLeft);
					image.WrapFormat.Style = WrapStyle.None;
				}
			}

			//Add main frame for concept and customer status if not approved
			if (iState < 2 || invoiceType > 0)
			{
				TextFrame myMainFrame = MySection.AddTextFrame();
				myMainFrame.Height = Unit.FromMillimeter(Globals.ConceptFrameHeight);
				myMainFrame.Width = Unit.FromMillimeter(Globals.pageWidth - dAddressMarginLeft - dAddressMarginRight);
				myMainFrame.RelativeHorizontal = RelativeHorizontal.Page;
				myMainFrame.RelativeVertical = RelativeVertical.Page;
				// The stamp sits 10 mm above the body gap, so a 95 mm gap puts it 85 mm from the
				// page top; Left 0 places it at the page's left edge.
				myMainFrame.Top = Unit.FromMillimeter(dDistanceToText - 10);
				myMainFrame.Left = Unit.FromMillimeter(0);
				Paragraph description = myMainFrame.AddParagraph();
				description.Style = "Red";
				if (invoiceType > 0)
				{
					description.AddText("Kopie");
				}
				else
				{ 
					if (actual == true)
					{
						description.AddText("Concept");
					}
					else
					{
						description.AddText("Voorbeeld");
					}
				}
			}

			//Add separator to invoice part of the page
			Paragraph paragraph = MySection.AddParagraph();
			// In previews a dotted rule marks where the invoice body starts; SpaceBefore moves
			// that point down to the configured gap in every mode.
			if (actual == false)
			{
				paragraph.Format.Borders.Top = new Border { Width = "1pt", Color = MigraDocCore.DocumentObjectModel.Colors.Silver, Style = BorderStyle.Dot };
			}

			paragraph.Format.SpaceBefore = Unit.FromMillimeter(dDistanceToText);
			// The template message (column 20) is printed between blank lines only when it has
			// text.
			if (dtProperties.Rows[0][20].ToString().Length > 0)
			{
				paragraph = MySection.AddParagraph();
				paragraph.Style = "Normal";
				paragraph.AddLineBreak();
				paragraph.AddText(dtProperties.Rows[0][20].ToString());
				paragraph.AddLineBreak();
				paragraph.AddLineBreak();
			}

			//Add section with invoice number and date
			paragraph = MySection.AddParagraph();
			// The style's right tab puts the invoice date flush right on the same line as the
			// number.
			paragraph.Style = "Reference";
			paragraph.AddText("Factuurnummer: " + dtProperties.Rows[0][0].ToString());
			paragraph.AddTab();
			paragraph.AddText("Factuurdatum: " + Conversions.ToUserDate(dtProperties.Rows[0][1].ToString()));

			//Create the items table
			Table table = MySection.AddTable();
			// The description column takes whatever content width the fixed columns leave. With a
			// 210 mm page, 20 mm margins and date 25, amount 25 and VAT 15 mm, units 1 leaves 210
			// − 20 − 25 − 25 − 15 − 20 = 105 mm. Other units also subtract the number and total
			// widths.
			double dDescCell;
			if (iUnitsId == 1) { dDescCell = Globals.pageWidth - dAddressMarginLeft - Globals.dateWidth - Globals.amountWidth - Globals.vatWidth - dAddressMarginRight; }
			else { dDescCell = Globals.pageWidth - dAddressMarginLeft - Globals.dateWidth - Globals.numberWidth - Globals.amountWidth - Globals.totalWidth - Globals.vatWidth - dAddressMarginRight; }
			// Columns are added in the same order as the data columns after id, so table cell i
			// shows data column i + 1.
			Column col = table.AddColumn(Unit.FromMillimeter(Globals.dateWidth));
			col.Format.Alignment = ParagraphAlignment.Center;
			if (iUnitsId != 1)
			{
				col = table.AddColumn(Unit.FromMillimeter(Globals.numberWidth));
				col.Format.Alignment = ParagraphAlignment.Center;
			}
			col = table.AddColumn(Unit.FromMillimeter(dDescCell));
			col.Format.Alignment = ParagraphAlignment.Left;
			col = table.AddColumn(Unit.FromMillimeter(Globals.vatWidth));
			col.Format.Alignment = ParagraphAlignment.Center;
			col = table.AddColumn(Unit.FromMillimeter(Globals.amountWidth));
			col.Format.Alignment = ParagraphAlignment.Right;
			if (iUnitsId != 1)
			{
				col = table.AddColumn(Unit.FromMillimeter(Globals.totalWidth));
				col.Format.Alignment = ParagraphAlignment.Right;
			}

			// Layout 1 is the borderless style with rules above and below the heading. Any other
			// layout id draws a grid with thicker outer sides, a silver heading and alternating
			// row shading.
			if(iLayoutId == 1)
			{
				table.Borders.Width = 0;
			}
			else
			{ 
				table.Borders.Width = 0.25;
				table.Borders.Left.Width = 0.5;
				table.Borders.Right.Width = 0.5;
			}
			table.Rows.LeftIndent = 0;

			// define heading row
			Row heading = table.AddRow();
			// HeadingFormat repeats this row at the top of each page the table spans.
			heading.HeadingFormat = true;
			heading.Format.Font.Bold = true;
			if (iLayoutId == 1)
			{
				heading.Borders.Top.Width = 0.5;
				heading.Borders.Bottom.Width = 0.5;
			}
			else { heading.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.Silver; }


			DataTable dtItems = GetInvoiceItems(myId, actual, iUnitsId);

			if (iUnitsId == 1)
			{
				// Heading text is looked up in fieldNames by each data column's name, skipping
				// column 0 (id); a name missing from that lookup makes the line fail.
				heading.Cells[0].AddParagraph(Constants.fieldNames[dtItems.Columns[1].ToString()].ToString());
				heading.Cells[1].AddParagraph(Constants.fieldNames[dtItems.Columns[2].ToString()].ToString());
				heading.Cells[2].AddParagraph(Constants.fieldNames[dtItems.Columns[3].ToString()].ToString());
				heading.Cells[3].AddParagraph(Constants.fieldNames[dtItems.Columns[4].ToString()].ToString());
				heading.Cells[0].Format.Alignment = ParagraphAlignment.Center;
				heading.Cells[1].Format.Alignment = ParagraphAlignment.Left;
				heading.Cells[2].Format.Alignment = ParagraphAlignment.Center;
				heading.Cells[3].Format.Alignment = ParagraphAlignment.Right;
			}
			else
			{ 
				heading.Cells[0].AddParagraph(Constants.fieldNames[dtItems.Columns[1].ToString()].ToString());
				heading.Cells[1].AddParagraph(Constants.fieldNames[dtItems.Columns[2].ToString()].ToString());
				heading.Cells[2].AddParagraph(Constants.fieldNames[dtItems.Columns[3].ToString()].ToString());
				heading.Cells[3].AddParagraph(Constants.fieldNames[dtItems.Columns[4].ToString()].ToString());
				heading.Cells[4].AddParagraph(Constants.fieldNames[dtItems.Columns[5].ToString()].ToString());
				heading.Cells[5].AddParagraph(Constants.fieldNames[dtItems.Columns[6].ToString()].ToString());
				heading.Cells[0].Format.Alignment = ParagraphAlignment.Center;
				heading.Cells[1].Format.Alignment = ParagraphAlignment.Center;
				heading.Cells[2].Format.Alignment = ParagraphAlignment.Left;
				heading.Cells[3].Format.Alignment = ParagraphAlignment.Center;
				heading.Cells[4].Format.Alignment = ParagraphAlignment.Right;
				heading.Cells[5].Format.Alignment = ParagraphAlignment.Right;

			}


			// The counter starts at zero, so the second, fourth and later even-numbered rows are
			// shaded, and only in layouts other than 1.
			int iAltColor = 0;
			foreach (DataRow dr in dtItems.Rows)
			{
				Row row = table.AddRow();
				if (iAltColor % 2 != 0 && iLayoutId != 1) { row.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.GhostWhite; }
				iAltColor++;
				// A date whose text is exactly "1-1-0001 00:00:00" leaves the cell blank. Other
				// dates lose a trailing " 00:00:00", so "23-4-2021 00:00:00" shows as "23-4-2021",
				// and text without that suffix is shown unchanged.
				if (dr[1].ToString() == "1-1-0001 00:00:00")
				{ 
					row.Cells[0].AddParagraph(string.Empty);
				}
				else
				{
                    int iPos = dr[1].ToString().IndexOf(" 00:00:00");
                    if (iPos != -1)
                    {
                        row.Cells[0].AddParagraph(dr[1].ToString().Substring(0, iPos));
                    }
                    else
                    {
                        row.Cells[0].AddParagraph(dr[1].ToString());
                    }
                }

                if (iUnitsId == 1)
                {
                    row.Cells[1].AddParagraph(dr[2].ToString());
                    // Rates and, in the other branch, the number column use the trimming
                    // formatter, while money columns keep two decimals; any empty or DBNull
                    // numeric cell makes Convert.ToInt64 throw.
                    row.Cells[2].AddParagraph(Conversions.TrimLongToStringDecimal(Convert.ToInt64(dr[3]), 2));
                    row.Cells[3].AddParagraph(Conversions.LongToStringDecimal(Convert.ToInt64(dr[4]), 2));
                }
                else
                {
                    row.Cells[1].AddParagraph(Conversions.TrimLongToStringDecimal(Convert.ToInt64(dr[2]), 2));
                    row.Cells[2].AddParagraph(dr[3].ToString());
                    row.Cells[3].AddParagraph(Conversions.TrimLongToStringDecimal(Convert.ToInt64(dr[4]), 2));
                    row.Cells[4].AddParagraph(Conversions.LongToStringDecimal(Convert.ToInt64(dr[5]), 2));
                    row.Cells[5].AddParagraph(Conversions.LongToStringDecimal(Convert.ToInt64(dr[6]), 2));
                }
			}

			//Empty paragraph between the two tables
			MySection.AddParagraph();
			MySection.AddParagraph();

			Table totalsTable;
			// The totals reuse the item table's widths so the amounts line up at the right. The
			// first cell spans the date (and number) columns, the middle one the description and
			// VAT (and amount) columns, and the last is totalWidth wide.
			if (dtTotalAmounts.Rows.Count > 0)
            {
				totalsTable = MySection.AddTable();
				if (iLayoutId == 1)
				{
					totalsTable.Borders.Width = 0;
				}
				else
				{
					totalsTable.Borders.Width = 0.25;
					totalsTable.Borders.Left.Width = 0.25;
					totalsTable.Borders.Right.Width = 0.25;
				}
				totalsTable.Rows.LeftIndent = 0;

				Column totalsColumn;
                if(iUnitsId == 1)
				{
					totalsColumn = totalsTable.AddColumn(Unit.FromMillimeter(Globals.dateWidth));
					totalsTable.AddColumn(Unit.FromMillimeter(dDescCell + Globals.vatWidth));
					totalsTable.AddColumn(Unit.FromMillimeter(Globals.totalWidth));

				}
                else
                {
					totalsColumn = totalsTable.AddColumn(Unit.FromMillimeter(Globals.dateWidth + Globals.numberWidth));
					totalsTable.AddColumn(Unit.FromMillimeter(dDescCell + Globals.vatWidth + Globals.amountWidth));
					totalsTable.AddColumn(Unit.FromMillimeter(Globals.totalWidth));
				}
				totalsColumn.Format.Alignment = ParagraphAlignment.Right;

				Row totalsRow = totalsTable.AddRow();
				if(iLayoutId != 1)
				{ 
					// In grid layouts the first cell and the row's left side lose their borders,
					// so only the label and amount cells appear boxed.
					totalsRow.Cells[0].Borders.Width = 0;
					totalsRow.Borders.Left.Width = 0;
				}
				totalsRow.Cells[1].AddParagraph("Bedrag exclusief btw");
				totalsRow.Cells[2].Format.Alignment = ParagraphAlignment.Right;
				totalsRow.Cells[2].AddParagraph(Conversions.LongToStringDecimal(Convert.ToInt64(dtTotalAmounts.Rows[0].ItemArray[1]), 2));
				if (iLayoutId == 1)
				{
					// In layout 1 a black rule above the net amount separates the totals from the
					// items.
					totalsRow.Cells[2].Borders.Top.Width = 1;
					totalsRow.Cells[2].Borders.Top.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
				}
				totalsRow = totalsTable.AddRow();
				if (iLayoutId != 1)
				{
					totalsRow.Cells[0].Borders.Width = 0;
					totalsRow.Borders.Left.Width = 0;
				}
				totalsRow.Cells[1].AddParagraph("Btw totaal");
				totalsRow.Cells[2].Format.Alignment = ParagraphAlignment.Right;
				totalsRow.Cells[2].AddParagraph(Conversions.LongToStringDecimal(Convert.ToInt64(dtTotalAmounts.Rows[0].ItemArray[2]), 2));
				
			}

			//Empty paragraph between the two tables
			MySection.AddParagraph();
			MySection.AddParagraph();

			Table amountDueTable;
			if (dtTotalAmounts.Rows.Count > 0)
            {
				amountDueTable = MySection.AddTable();
				if (iLayoutId == 1)
				{
					amountDueTable.Borders.Width = 0;
				}
				else
				{
					amountDueTable.Borders.Width = 0.25;
					amountDueTable.Borders.Left.Width = 0.25;
					amountDueTable.Borders.Right.Width = 0.25;
				}
				amountDueTable.Rows.LeftIndent = 0;

				Column amountDueColumn;

				if (iUnitsId == 1)
				{
					amountDueColumn = amountDueTable.AddColumn(Unit.FromMillimeter(Globals.dateWidth));
					amountDueTable.AddColumn(Unit.FromMillimeter(dDescCell + Globals.vatWidth));
					amountDueTable.AddColumn(Unit.FromMillimeter(Globals.totalWidth));

				}
				else
				{
					amountDueColumn = amountDueTable.AddColumn(Unit.FromMillimeter(Globals.dateWidth + Globals.numberWidth));
					amountDueTable.AddColumn(Unit.FromMillimeter(dDescCell + Globals.vatWidth + Globals.amountWidth));
					amountDueTable.AddColumn(Unit.FromMillimeter(Globals.totalWidth));
				}
				amountDueColumn.Format.Alignment = ParagraphAlignment.Right;

				Row amountDueRow = amountDueTable.AddRow();
				if (iLayoutId != 1)
				{
					amountDueRow.Cells[0].Borders.Width = 0;
					amountDueRow.Borders.Left.Width = 0;
				}
				else
				{
					amountDueRow.Cells[2].Borders.Top.Width = 1;
				}
				amountDueRow.Cells[1].AddParagraph("Te betalen");

				//if actual (final page) show the right amounts otherwise show sample amounts
				if (actual == true)
				{
					// The amount due is net plus VAT from the totals row. With the sample values,
					// 87550 + 18386 = 105936, which the preview shows as the fixed text "1059,36".
					long dTotalAmount = Convert.ToInt64(dtTotalAmounts.Rows[0].ItemArray[1]) + Convert.ToInt64(dtTotalAmounts.Rows[0].ItemArray[2]);
					amountDueRow.Cells[2].AddParagraph(Conversions.LongToStringDecimal(dTotalAmount, 2));
				}
				else
				{
					amountDueRow.Cells[2].AddParagraph("1059,36");
				}
				amountDueRow.Cells[2].Format.Alignment = ParagraphAlignment.Right;
			}

			//Show vatpercentages at page end
			//Column for vatpercentages, tax amounts and total amounts
			if (actual == true)
			{ 
				// A VAT breakdown appears only for real invoices with more than one VAT row.
				DataTable dtVATAmounts = new Invoices().GetInvoicePDFVATAmounts(myId);
				if (dtVATAmounts.Rows.Count > 1)
				{
					MySection.AddParagraph();
					MySection.AddParagraph();
					Table vatTable = MySection.AddTable();
					if (iLayoutId == 1)
					{
						vatTable.Borders.Width = 0;
					}
					else
					{
						vatTable.Borders.Width = 0.25;
						vatTable.Borders.Left.Width = 0.5;
						vatTable.Borders.Right.Width = 0.5;
					}
					vatTable.Rows.LeftIndent = 0;

					// The table has three columns: the rate and two amounts.
					Column vatColumn = vatTable.AddColumn(Unit.FromMillimeter(Globals.vatWidth));
					vatColumn.Format.Alignment = ParagraphAlignment.Center;
					vatColumn = vatTable.AddColumn(Unit.FromMillimeter(Globals.amountWidth));
					vatColumn.Format.Alignment = ParagraphAlignment.Right;
					vatColumn = vatTable.AddColumn(Unit.FromMillimeter(Globals.totalWidth));
					vatColumn.Format.Alignment = ParagraphAlignment.Right;
					Row head = vatTable.AddRow();
					head.HeadingFormat = true;
					head.Format.Alignment = ParagraphAlignment.Center;
					head.Format.Font.Bold = true;
					if (iLayoutId == 1)
					{
						head.Borders.Top.Width = 0.5;
						head.Borders.Bottom.Width = 0.5;
					}
					else
					{
						head.Shading.Color = MigraDocCore.DocumentObjectModel.Colors.Silver;
					}
					// One heading cell is written per data column after the first, which fills the
					// three table columns when the result has four columns.
					for (int i = 0; i < dtVATAmounts.Columns.Count - 1; i++)
					{
						head.Cells[i].AddParagraph(Constants.fieldNames[dtVATAmounts.Columns[i + 1].ToString()].ToString());
					}


					foreach (DataRow dr in dtVATAmounts.Rows)
					{
						head = vatTable.AddRow();
						// Column 1 holds the rate, shown with the trimming formatter; columns 2
						// and 3 are amounts with two decimals.
						head.Cells[0].AddParagraph(Conversions.TrimLongToStringDecimal(Convert.ToInt64(dr[1]), 2));
						head.Cells[1].AddParagraph(Conversions.LongToStringDecimal(Convert.ToInt64(dr[2]), 2));
						head.Cells[2].AddParagraph(Conversions.LongToStringDecimal(Convert.ToInt64(dr[3]), 2));
					}
				}
			}

			//Add invoice footer if used
			if (dtProperties.Rows[0][21].ToString().Length > 0 || dtProperties.Rows[0][22].ToString().Length > 0)
			{ 
				// The primary footer repeats at the bottom of every page of the section, reminder
				// page included. It is added when either footer line (columns 21, 22) has text,
				// and both lines are then written.
				Paragraph footer = MySection.Footers.Primary.AddParagraph();
				footer.Format.Font.Size = 7;
				footer.Format.Borders.Top = new Border { Width = "1pt", Color = MigraDocCore.DocumentObjectModel.Colors.DarkGray };
				footer.AddText(dtProperties.Rows[0][21].ToString());
				footer.AddLineBreak();
				footer.AddText(dtProperties.Rows[0][22].ToString());
			}

			//Generate invoice and show it
			PdfDocumentRenderer pdfRenderer = new PdfDocumentRenderer(false);
			pdfRenderer.Document = document;
			pdfRenderer.RenderDocument();

			// The file is named after the invoice number inside the temp folder, so rendering the
			// same invoice again targets the same path; Process.Start is then asked to open it.
			string filename = Path.GetTempPath() + dtProperties.Rows[0][0].ToString() + ".pdf";
			pdfRenderer.PdfDocument.Save(filename);
			Process.Start(filename);

		}
	}
}
