/*
 * Runs the main window of the scale program by filling in the overridable hooks of
 * MITEZA_MainFormManual2. Most captions come from NameSub, which looks up a numeric key in the
 * fmMain_Language section of a lexicon DLL for the language shown in tsME_Language.
 * refreshLanguage and setButtons both show, hide, size and lock controls according to the shared
 * soltebex.GlobalapVersion settings, mainly apMode, hasEntryPaging and serviceMode. Session and
 * measurement state lives in the shared gFrame object and in global data that short-lived
 * MITEZAProps instances read and write, and CreateNewSession, panelShift_Click and the port helper
 * all work through it. Scale settings reach the device through setScaleViaPort, which opens
 * spDevice only for the transfer when it finds the port closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using MITEZA_LOCATIONCLASS_001;
using MITEZA_GLOBALS_001;
using MITEZA_COMMUNICATION;
using MITEZA_MAINFORM_MANUAL_002;
using MITEZA_YN_BOX_001;
using MITEZA_WEBBROWSERUC_002;
using MITEZA_TABPAGEUC_001;

namespace SOLTEBEX
{
    /// <summary>
    /// MAIN form
    /// </summary>
    /// <remarks></remarks>
    public partial class fmMain : MITEZA_MainFormManual2
    {
        private static string _scale = "";

        /// <summary>
        /// Starts as an empty list rather than null, so code reading scalePaths can enumerate it
        /// before anything has been added.
        /// </summary>
        private List<scaleDll> _scalePaths = new List<scaleDll>();

        /// <summary>
        /// All filenames for reports,...
        /// </summary>
        /// <remarks></remarks>
        public List<scaleDll> scalePaths
        {
            // Returns the list object itself, so callers that add or remove entries change the
            // form's own list and not a copy.
            get { return _scalePaths; }
            // Replaces the whole list with the value given; assigning null makes later reads of
            // scalePaths return null.
            set { _scalePaths = value; }
        }

        /// <summary>
        /// open the manual
        /// </summary>
        /// <remarks></remarks>
        public override void OpenManual()
        {
            // The manual is expected at HomeDir\Help\miteza-soft-sc.pdf. It is opened only if the
            // file exists.
            if (System.IO.File.Exists(System.IO.Path.Combine(soltebex.GlobalPath.HomeDir + "\\Help", "miteza-soft-sc.pdf")))
            {
                // The path is rebuilt exactly as in the existence check and handed to OpenPdf.
                OpenPdf(System.IO.Path.Combine(soltebex.GlobalPath.HomeDir + "\\Help", "miteza-soft-sc.pdf"));
            }
            else
            {
                // When the file is absent an error box is shown. Its text comes from resolving
                // msg.fmMain_message07 through a cParRplFieldSystem bound to this form, and its
                // caption is msg.fmMain_message06 as it stands.
                MessageBox.Show(new cParRplFieldSystem(this)._getPar(msg.fmMain_message07), msg.fmMain_message06, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The form's unique GUID for the update-Form
        /// </summary>
        /// <returns>APP GUID</returns>
        /// <remarks></remarks>
        public override string getAppGuid()
        {
            return "00000000-0000-0000-0000-000000000000";
        }

        /// <summary>
        /// !! deprecated !! Get language fields from dll lexicon
        /// </summary>
        /// <param name="_s"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string NameSub(string _s)
        {
            try
            {
                // The lexicon DLL path is the folder of the running assembly, then the
                // locationSubDir subfolder, then FILENAME_LOCATION_DLL, joined with backslashes.
                // The folder's DirectoryInfo is turned into text by the string concatenation.
                string _dllFilename = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).Directory + "\\" + soltebex.GlobalPath.locationSubDir + "\\" + soltebex.Global_Path_Filenames.FILENAME_LOCATION_DLL;
                // The entry is found by section fmMain_Language, the language currently shown in
                // tsME_Language and the key _s. Each call creates a new cLexiconDLLOps, so every
                // caption that refreshLanguage and setButtons set through NameSub makes its own
                // lookup.
                string _retStr = new cLexiconDLLOps(_dllFilename).getStringFromName("fmMain_Language", tsME_Language.Text, _s);
                // Lexicon entries store a line break as the two characters backslash and n, and
                // here they become real newline characters. A value such as new\ntemplate
                // therefore shows on two lines of a button.
                _retStr = _retStr.Replace("\\n", Convert.ToString('\n'));
                return _retStr;
            }
            catch (Exception)
            {
                // Any exception from building the path or from the lookup is caught and turned
                // into text that names the key. The caller never sees an exception; for key 11404
                // the caption becomes error while searching (fmMain_Language) for 11404.
                return "error while searching (fmMain_Language) for " + _s;
            }
        }

        /// <summary>
        /// Title of the initial 3scale menu with all aviable scales
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override string getInfoTitle()
        {
            // The title comes from key 11404 through NameSub, so a failed lookup yields the error
            // text in its place.
            return NameSub("11404");//"miteza-soft sc auswählen"
        }

        /// <summary>
        /// Name of the Software - short
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override string getProductNameShort()
        {
            return msg.productNameShort;//"miteza-soft sc";
        }

        /// <summary>
        /// Title of the Software - long
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override string getProductNameLong()
        {
            return msg.productNameLong;//"Waagen-Steuerungs-Oberfläche für MITEZA-Waagen"
        }

        /// <summary>
        /// Parameter to be saved into registry
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override string getRegPath()
        {
            return "miteza-soft sc";
        }

        /// <summary>
        /// Fix locations for some fields
        /// </summary>
        /// <param name="s"></param>
        /// <param name="sLocation"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public override string getLocalResourceString(string s, string sLocation)
        {
            try
            {
                // Starts from the location of the running assembly to find the folder that holds
                // the resource DLL.
                string _dicPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // The DLL name is the executable's file name with .exe replaced by .dll, placed in
                // the locationSubDir subfolder beside the assembly. An executable named
                // SOLTEBEX.exe, for instance, gives SOLTEBEX.dll in that subfolder.
                _dicPath = new System.IO.FileInfo(_dicPath).DirectoryName + "\\" + soltebex.GlobalPath.locationSubDir + "\\" + System.IO.Path.GetFileName(System.Windows.Forms.Application.ExecutablePath).Replace(".exe", ".dll");
                // The path goes into the shared gFrame.sparr field just before the base call, not
                // as an argument, and it stays there only while that call runs.
                gFrame.sparr = _dicPath;
                // The base lookup is called with the fixed section name
                // fmMain_Language_uiLocations.
                return base.getLocalResourceString(s, "fmMain_Language_uiLocations");
            }
            finally
            {
                // This runs whether the base call returns or throws, so gFrame.sparr is an empty
                // string again afterwards. With no catch, any exception from the base call still
                // reaches the caller.
                gFrame.sparr = "";           
            }
        }
#region setFields

        /// <summary>
        /// refresh language fields from dll lexicon
        /// </summary>
        /// <remarks></remarks>
        public override void refreshLanguage()
        {
            // ap-version
            if (soltebex.GlobalapVersion.apMode == ApMode.AP_NO)
            {
                // Without remote access (AP_NO) the template buttons get template captions for
                // new, load, save, import and export.
                btTemplateNew.Text = NameSub("11456");//"new\ntemplate"
                btTemplateLoad.Text = NameSub("11434");//"load\ntemplate"
                btTemplateSave.Text = NameSub("11436");//"save\ntemplate"
                btTemplateImportXml.Text = NameSub("11640");//"import\ntemplate"
                btTemplateExportXml.Text = NameSub("11642");//"export\ntemplate"
                // Both branches hide the new-template button and the template name box while entry
                // paging is active, and show them otherwise.
                btTemplateNew.Visible = !soltebex.GlobalapVersion.hasEntryPaging;  //!
                tbTemplateName.Visible = !soltebex.GlobalapVersion.hasEntryPaging;  //!
                btTemplateEdit.Text = NameSub("11882");//"configure entries"
                btListLoad.Text = NameSub("11438");//"load\nlist"
                btListSave.Text = NameSub("11440");//"save\nlist"
            }
            else
            {
                // Every other apMode gives the same buttons item and configuration captions, and
                // the import and export buttons get the text looked up for key "-".
                btTemplateNew.Text = NameSub("11458");//"add\nitem"
                btTemplateLoad.Text = NameSub("11884");//"load\nconfig"
                btTemplateSave.Text = NameSub("11886");//"save\nconfig"

                btTemplateImportXml.Text = NameSub("-");//""
                btTemplateExportXml.Text = NameSub("-");//""
                btTemplateNew.Visible = !soltebex.GlobalapVersion.hasEntryPaging;  //!
                tbTemplateName.Visible = !soltebex.GlobalapVersion.hasEntryPaging;  //!
                // Edit, list load and list save use the same keys in both branches.
                btTemplateEdit.Text = NameSub("11882");//"configure entries"
                btListLoad.Text = NameSub("11438");//"load\nlist"
                btListSave.Text = NameSub("11440");//"save\nlist"
            }
            // The close caption and everything after it are set the same way whatever the apMode.
            btClose.Text = NameSub("10214");//close

            // main panel
            lbTotalData.Text = NameSub("12700");//total:

            // menu
            if(soltebex.GlobalapVersion.apMode == ApMode.AP_NO)
            {
                // In each mode only one of the two toolstrip entries gets a looked-up caption, and
                // the other is set to a plain dash.
                tsbSessionSearch.Text = NameSub("11874");//session search
                tsbClearFilter.Text = "-";//""
            }
            else
            {
                tsbSessionSearch.Text = "-";//""
                tsbClearFilter.Text = NameSub("11858");//"delete filter"
            }
            // Grid, navigation and export menu captions follow, the same in every mode.
            tsGrid.Text = NameSub("11232");//Grid
            tsNavigate.Text = NameSub("11234");//Grid-Navigation
            tsNavigateDataGrid.Text = NameSub("11236");//data-grid
            tsNavigateGraph.Text = NameSub("11238");//graph
            tsNavigateSplit.Text = NameSub("11240");//split
            tsNavigateChange.Text = NameSub("11242");//change
            tsExport.Text = NameSub("11244");//export
            tsExportChart.Text = NameSub("11246");//export chart

            // main
            btDataPrev.Text = NameSub("12802");//previous
            btDataNext.Text =  NameSub("12806");//next

            // session id input
            tbSessionId.Text = ((soltebex.GlobalapVersion.apMode == ApMode.AP_NO) ? "" : (soltebex.GlobalapVersion.sessionPref + "0001"));
            // The line above first gives tbSessionId an empty text in AP_NO mode, or sessionPref
            // followed by 0001 otherwise; a prefix AB, for instance, gives AB0001. The remote
            // settings are then loaded from the application database chosen by appVersionControl.
            // The switch below overwrites the box with their SC_SESSION_ID in each of the three
            // modes it lists.
            resp_.GlobalsControlData _rPar = new cApRemote(soltebex.GlobalDB.getAppDB(soltebex.GlobalapVersion.appVersionControl), true).loadSCRemote();
            // Only AP_NO keeps the session id editable, on a white background. AP_TCPIP and AP_NFC
            // make it read-only on light gray, and AP_TCPIP also shows the remote SC_HOST in
            // lbApHostId. An apMode value not listed keeps the text set before the switch and the
            // box's current read-only state.
            switch (soltebex.GlobalapVersion.apMode)
            {
                case ApMode.AP_NO:
                    tbSessionId.Text = _rPar.SC_SESSION_ID;
                    tbSessionId.ReadOnly = false;
                    tbSessionId.BackColor = Color.White;
                    break;
                case ApMode.AP_TCPIP:
                    tbSessionId.Text = _rPar.SC_SESSION_ID;
                    lbApHostId.Text = _rPar.SC_HOST;
                    tbSessionId.ReadOnly = true;
                    tbSessionId.BackColor = Color.LightGray;
                    break;
                case ApMode.AP_NFC:
                    tbSessionId.Text = _rPar.SC_SESSION_ID;
                    tbSessionId.ReadOnly = true;
                    tbSessionId.BackColor = Color.LightGray;
                    break;
            }

            // groupbox captions (modes)
            tcMain.TabPages[0].Text = NameSub("11874");//session search
            // Tab captions are set by position, so tcMain needs at least six pages in this order.
            // A missing page makes the TabPages indexer throw ArgumentOutOfRangeException.
            tcMain.TabPages[1].Text = NameSub("11514");//data input
            if (soltebex.GlobalapVersion.sessionListMode == SessionListMode.S_SHOW_ALWAYS)
            {
                // Page 2 is renamed only in session list mode S_SHOW_ALWAYS, where the conditional
                // resolves to key 0116114. In any other mode the page keeps the caption it already
                // had.
                tcMain.TabPages[2].Text = ((soltebex.GlobalapVersion.sessionListMode == SessionListMode.S_SHOW_ALWAYS) ? NameSub("0116114") : NameSub("0116112"));//session settings : data export
            }
            tcMain.TabPages[3].Text = NameSub("11516");//communication
            tcMain.TabPages[4].Text = NameSub("11518");//program settings
            tcMain.TabPages[5].Text = NameSub("12814");//debug

            // groupbox captions (session search)
            soltebex.GlobalSession.termArr = new string[24 + 1]; 
            // termArr is rebuilt with 25 slots on each call. Index 24 gets the text for all, and
            // the loop fills indexes 0 to 23.
            soltebex.GlobalSession.termArr[24] = NameSub("11980");//all
            for (int i = 0; i < 24; i++)
            {
                // Keys are 0111 plus the one-based index padded to two digits, so i = 0 gives
                // 011101, i = 8 gives 011109 and i = 23 gives 011124.
                soltebex.GlobalSession.termArr[i] = NameSub("0111" + (i + 1).ToString().PadLeft(2,'0'));//month
            }
            lbSearchFieldTime.Text = NameSub("11876");//date
            tbSearchDate.Text = NameSub("11880");//select all
            lbSearchFieldID.Text = NameSub("11878");//session id
            rbSearchNumber.Text = NameSub("11986");//number
            rbSearchLot.Text = NameSub("11984");//lot number
            rbSearchMaterial.Text = NameSub("11982");//Material number
            rbSearchOrder.Text = NameSub("11990");//order number
            rbSearchCustomer.Text = NameSub("11988");//customer number
            ((soltebex.GlobalapVersion.apMode == ApMode.AP_NO) ? tbSearchDate : tbApSearch).Text = ((soltebex.GlobalapVersion.apMode == ApMode.AP_NO) ? NameSub("11880") : NameSub("11892"));//select all//all
            // The assignment just above writes key 11880 to tbSearchDate in AP_NO mode, repeating
            // its earlier value, and key 11892 to tbApSearch in every other mode. Grid columns are
            // then found by the names of the DataGridViewColumnsSearch members. Each column must
            // be named exactly like its enum member, or the indexer returns null and setting
            // HeaderText throws.
            grDataList.Columns[DataGridViewColumnsSearch.SESSION_TIME.ToString()].HeaderText = NameSub("11898");//date
            grDataList.Columns[DataGridViewColumnsSearch.SESSION_ID.ToString()].HeaderText = NameSub("11900");//session id
            grDataList.Columns[DataGridViewColumnsSearch.SESSION_NAME.ToString()].HeaderText = NameSub("11902");//session name
            grDataList.Columns[DataGridViewColumnsSearch.NUMBER.ToString()].HeaderText = NameSub("11904");//number
            grDataList.Columns[DataGridViewColumnsSearch.LOT.ToString()].HeaderText = NameSub("11906");//lot
            grDataList.Columns[DataGridViewColumnsSearch.MATERIAL.ToString()].HeaderText = NameSub("11908");//material
            grDataList.Columns[DataGridViewColumnsSearch.ORDER.ToString()].HeaderText = NameSub("11910");//order
            grDataList.Columns[DataGridViewColumnsSearch.CUSTOMER.ToString()].HeaderText = NameSub("11912");//customer
            lbSearchDetailsTitle.Text = NameSub("11914");//searchhistory
            lbApRemote.Text = NameSub("11916");//remote settings
            // In AP_NFC mode the multiselect and customer-tara labels are blanked. The tara entry
            // box, its unit label and its reset button appear only in AP_TCPIP.
            lbMSelect.Text = ((soltebex.GlobalapVersion.apMode == ApMode.AP_NFC) ? "" : NameSub("11918"));//multiselect
            lbItemTio.Text = ((soltebex.GlobalapVersion.apMode == ApMode.AP_NFC) ? "" : NameSub("11920"));//customer-tara
            tbItemTio.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_TCPIP);
            lbItemTioKg.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_TCPIP);
            btItemTioReset.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_TCPIP);

            // groupbox captions (input)
            lbInputMain.Text = NameSub("11524");//data
            lbInputNumber.Text = NameSub("11526");//number
            lbInputMaterial.Text = NameSub("11528");//material
            lbInputLot.Text = NameSub("11530");//lot number
            lbInputCustomer.Text = NameSub("11534");//customer
            lbInputPlant.Text = NameSub("11532");//plant
            lbInputOrder.Text = NameSub("11536");//order number
            lbInputDelivery.Text = NameSub("11538");//delivery note number
            rbInputNetto.Text = NameSub("11540");//netto
            rbInputBrutto.Text = NameSub("11542");//brutto
            lbInputTara.Text = NameSub("11544");//tara
            lbInputTareKg.Text = NameSub("10102");//Kg
            lbInputUnits.Text = NameSub("11546");//units
            lbInputComment.Text = NameSub("11548");//comment
            lbInputSession.Text = NameSub("11550");//session
            lbInputSessionId.Text = NameSub("11900");//session id
            lbInputSessionName.Text = NameSub("11902");//session name
            lbInputSessionDate.Text = NameSub("11552");//date
            lbInputSessionCount.Text = NameSub("11554");//session count
            // The lock group box has no caption; only its button gets text.
            gbLock.Text = "";
            btLock.Text = NameSub("11556");//Set
            btSetUserSubstitution.Text = NameSub("11894");//set user substitution

            // groupbox captions (settings)
            lbSetgsMain.Text = NameSub("11654");//general settings
            lbSetgsCountDec.Text = NameSub("11656");//decimal places
            lbSetgsCountRes.Text = NameSub("11658");//resolution
            lbSetgsMsgAutoConfirmCountdown.Text = NameSub("0113216");//message auto confirm
            lbSetgsDrawingMode.Text = NameSub("0113418");//drawing mode
            lbSetgsDrawingHeightValue.Text = NameSub("0113398");//drawingmode: height
            lbSetgsDrawingWidthValue.Text = NameSub("0113396");//drawingmode: width
            // The drawing width and height value labels are enabled or disabled to match the check
            // state their group boxes have when this runs.
            lbSetgsDrawingWidthValue.Enabled = gbSetgsDrawingWidth.Checked;
            lbSetgsDrawingHeightValue.Enabled = gbSetgsDrawingHeight.Checked;
            lbSetgs3Scale.Text = NameSub("11660");//3rd scale simulation
            lbSetgsSessionOnTop.Text = NameSub("11662");//session edit on top/bottom
            lbSetgsDefaultCaptureDeep.Text = NameSub("0113134");//default capture deep 
            lbSetgsChargeBalance.Text = NameSub("0113414");//charge to empty weighing cell
            lbSetgsUseAsymmetricPortnames.Text = NameSub("0113602");//USe asymmetric port names
            lbSetgsComPortSendType.Text = NameSub("0113514");//computer port send type
            lbSetgsComDataCheckDuration.Text = NameSub("0113724");//serial port data check interval
            lbSetgsComDataCheckDurationMsc.Text = NameSub("10546"); //msc
            lbSetgsSettleMin.Text = NameSub("0113516");//settle weight
            lbSetgsGlobalTimeout.Text = NameSub("0112862");//global timeout
            lbSetgsChartDataPointForm.Text = NameSub("11664");//chart data-point
            lbSetgsMachineId.Text = NameSub("11666");//machine / device id
            // The machine id is shown only in AP_NFC mode and is taken directly from
            // GlobalDevice.machine_id with no lexicon lookup. Other modes leave the label empty.
            lbSetgsMachineIdValue.Text = (soltebex.GlobalapVersion.apMode == ApMode.AP_NFC ? soltebex.GlobalDevice.machine_id : ""); //!
            lbSetgsOpId.Text = NameSub("11668");//operator
            lbSetgsRecList.Text = NameSub("11670");//recordings
            lbSetgsRecListClickHint.Text = NameSub("12578");//only one item per recording is allowed
            repaintListBox(); //necessary first call
            lbSetgsChartRealTime.Text = NameSub("12510");//real-time chart
            // The real-time chart label is hidden unless the version flag hasChartRealTime is set.
            lbSetgsChartRealTime.Visible = soltebex.GlobalapVersion.hasChartRealTime;
            lbSetgsDis.Text = NameSub("11672");//displayed
            lbSetgsDelimiter.Text = NameSub("10206");//delimiter
            lbSetgsUserList.Text = NameSub("11674");//available operator
            lbSetgsUserListClickHint.Text = NameSub("11676");//select operator...
            // The new-item prompt written next goes to tbSetGsUser in AP_NO mode and to tbApRemote
            // in every other mode.
            lbSetGsUser.Text = NameSub("11678");//add operator:
            ((soltebex.GlobalapVersion.apMode == ApMode.AP_NO) ? tbSetGsUser : tbApRemote).Text = NameSub("11680");//new item
            lbSetgsComSerial.Text = NameSub("11682");//serial port settings
            lbSetgsComPort.Text = NameSub("11684");//port
            lbSetgsComSpeed.Text = NameSub("11686");//speed
            lbSetgsComParity.Text = NameSub("11688");//parity
            lbSetgsComStopBits.Text = NameSub("11690");//stop bit
            lbSetgsComDataBit.Text = NameSub("11692");//data bits
            lbSetgsComHand.Text = NameSub("11694");//handshake
            lbSetgsMessageRealtime.Text = NameSub("11696");//send weight data in real-time
            lbSetgsMessageSpecial.Text = NameSub("11698");//send weight data manually
            lbSetgsMessageTerm.Text = NameSub("11700");//send weight data programmatically
            lbSetgsLogMessage.Text = NameSub("11702");//protocol serial port data
            lbSetgsMsgConfirm.Text = NameSub("11704");//always 
            lbSetgsMsgAutoConfirm.Text = NameSub("11706");//confirm error by: 
            lbSetgsStxText.Text = NameSub("11708");//start character (S-Com)
            lbSetgsEtxText.Text = NameSub("11710");//end character (E-Com)
            lbSetgsMux.Text = NameSub("11712");//multiplex
            lbSetgsMuxMode.Text = NameSub("11714");//adr check
            lbSetgsMuxAdrLen.Text = NameSub("11716");//adr char
            lbSetgsMuxMaxWaiting.Text = NameSub("11718");//max. adr pos
            lbSetgsShortcutMain.Text = NameSub("11720");//keyboard shortcuts
            lbSetgsSendDataManually.Text = NameSub("11722");//transfer weight data 
            lbSetgsLockMain.Text = NameSub("11724");//lock
            lbSetgsLockInput.Text = NameSub("11732");//input
            lbSetgsHelp.Text = NameSub("11742");//help
            lbSetgsEvaluation.Text = NameSub("11738");//evaluation and reporting
            lbSetgsResults.Text = NameSub("11740");//test results
            // lbSetgsMonitor uses key 11694, the same key lbSetgsComHand received above.
            lbSetgsMonitor.Text = NameSub("11694");//monitor
            lbSetgsExternUpdate.Text = NameSub("11744");//software update
            lbSetgsExternWebsite.Text = NameSub("11746");//website
            lbSetgsContact.Text = NameSub("11728");//contact

            // groupbox captions (communication)
            soltebex.GlobalCommunication.comDataArr = new string[4]
            {
            NameSub("11758"),//operators
            NameSub("11760"),//customers
            NameSub("11756")//information 
            ,NameSub("11764")
            };
            // The four-element comDataArr built just above holds captions in the order 11758,
            // 11760, 11756, 11764. Several description labels below share keys; 11778, for
            // example, goes to lbComDes15, lbComDes23 and lbComDes41.
            lbComDes11.Text = NameSub("11770");//number
            lbComDes12.Text = NameSub("11772");//material
            lbComDes13.Text = NameSub("11774");//material description
            lbComDes14.Text = NameSub("11776");//lot number
            lbComDes15.Text = NameSub("11778");//plant
            lbComDes16.Text = NameSub("11780");//order number
            lbComDes17.Text = NameSub("11782");//delivery note
            lbComDes21.Text = NameSub("11784");//customer
            lbComDes22.Text = NameSub("11774");//material description
            lbComDes23.Text = NameSub("11778");//plant
            lbComDes41.Text = NameSub("11778");//plant
            lbComDes42.Text = NameSub("11774");//material description
            lbComDes51.Text = NameSub("11930");//lbl_com_des_54
            lbComDes52.Text = NameSub("11930");//lbl_com_des_54
            lbComDes61.Text = NameSub("11930");//lbl_com_des_54
            lbComDes71.Text = NameSub("11930");//lbl_com_des_54
            lbComDes53.Text = NameSub("11928");//lbl_com_des_52
            lbComDes64.Text = NameSub("11930");//lbl_com_des_54
            // Every communication value label is reset to a dash, so values shown before this
            // refresh are cleared each time it runs.
            lbComLineValue11.Text = "-";//blank
            lbComLineValue12.Text = "-";//blank
            lbComLineValue13.Text = "-";//blank
            lbComLineValue14.Text = "-";//blank
            lbComLineValue15.Text = "-";//blank
            lbComLineValue16.Text = "-";//blank
            lbComLineValue17.Text = "-";//blank
            lbComLineValue21.Text = "-";//blank
            lbComLineValue22.Text = "-";//blank
            lbComLineValue23.Text = "-";//blank
            lbComLineValue41.Text = "-";//blank
            lbComLineValue42.Text = "-";//blank
            lbComLineValue51.Text = "-";//blank
            lbComLineValue52.Text = "-";//blank
            lbComLineValue61.Text = "-";//blank
            lbComLineValue71.Text = "-";//blank
            lbComLineValue53.Text = "-";//blank
            lbComLineValue64.Text = "-";//blank
            // Setting Items[0] and Items[1] replaces existing entries and adds nothing, so the
            // combo box must already hold at least two items.
            cbComDataSelect.Items[0] = NameSub("11790");//select operator
            cbComDataSelect.Items[1] = NameSub("11794");//select customer
            // Any exception from selecting the first entry is swallowed so the rest of the method
            // still runs.
            try { cbComDataSelect.SelectedIndex = 0; } catch { }
            btComUnset.Text = NameSub("11932");//reset item
            lbComUnitShow.Text = NameSub("11796");//show units
            lbComCounterShow.Text = NameSub("11798");//show counter

            // The export mode returns to EXP_IDLE on every language refresh.
            soltebex.GlobalSession.expMode = ExpMode.EXP_IDLE;


            // groupbox captions (communication) - <end>

            // Inputs
            tbInputNumber.Text = NameSub("11884");//digits
            // Input boxes are prefilled with hint texts from the lexicon; key 11896 serves lot,
            // plant, order and delivery alike.
            tbInputMaterial.Text = NameSub("11888");//N numeric
            tbInputLot.Text = NameSub("11896");//A alphanumeric
            tbInputCustomer.Text = NameSub("11886");//O string
            tbInputPlant.Text = NameSub("11896");//A alphanumeric
            tbInputOrder.Text = NameSub("11896");//A alphanumeric
            tbInputDelivery.Text = NameSub("11896");//A alphanumeric
            tbInputComment.Text = NameSub("11890");//string (max. 50 letters)
            // The units input box stays hidden in every mode.
            tbInputUnits.Visible = false;

            // disabled objects
            ssTimer.Enabled = false;
            // ssTimer, ssBase, ssDuration and ssData are all disabled at the end of every refresh.
            ssBase.Enabled = false;
            ssDuration.Enabled = false;
            ssData.Enabled = false;
        }

#endregion

#region "open manual"

        /// <summary>
        /// Define button texts on their active state
        /// </summary>
        /// <remarks></remarks>
        public override void setButtons()
        {
            // The whole body sits in a try with an empty catch. The first exception silently ends
            // the method and skips every later assignment, so statement order decides which
            // controls are still set when a lookup or indexer fails.
            try
            {
                // The loop body ends with break, so it runs once, with i equal to 3, and works as
                // a plain block.
                for (int i = 3; i >= 0; i--)
                {
                    resp_.GlobalsControlData _rPar = new cApRemote(soltebex.GlobalDB.getAppDB(soltebex.GlobalapVersion.appVersionControl), true).loadSCRemote();

                    // Template, list and close captions are cleared here. When this runs after
                    // refreshLanguage, those buttons end up without the captions it set.
                    btTemplateNew.Text = "";
                    btTemplateLoad.Text = "";
                    btTemplateSave.Text = "";
                    btTemplateImportXml.Text = "";
                    btTemplateExportXml.Text = "";
                    btTemplateEdit.Text = "";
                    btListLoad.Text = "";
                    btListSave.Text = "";

                    // All four view and export menu entries start unchecked.
                    tsNavigateDataGrid.Checked = false;
                    tsNavigateGraph.Checked = false;
                    tsNavigateSplit.Checked = false;
                    tsExportChart.Checked = false;

                    // These two captions are fixed English text rather than lexicon lookups, each
                    // split over two lines by a newline.
                    btSetChart.Text = "TAKE OVER\nGRAPH SETTINGS";
                    btClose.Text = "";
                    btSetList.Text = "TAKE OVER\nLIST SETTINGS";

                    btItemAdd.Text = NameSub("11962");//add item
                    btItemDel.Text = NameSub("11964");//delete item
                    // AutoSize is switched off before the size is set, so the fixed 160 by 25 size
                    // holds whatever the caption length.
                    btItemAdd.AutoSize = false;
                    btItemDel.AutoSize = false;
                    btItemAdd.Width = 160;
                    btItemDel.Width = 160;
                    btItemAdd.Height = 25;
                    btItemDel.Height = 25;

                    // The transfer buttons have fixed labels. FDR, RDE and USB are hidden while
                    // entry paging is active, and NONE stays visible.
                    btTransNone.Text = "NONE";
                    btTransFdr.Text = "FDR";
                    btTransRde.Text = "RDE";
                    btTransUsb.Text = "USB";
                    btTransFdr.Visible = !soltebex.GlobalapVersion.hasEntryPaging; //!
                    btTransRde.Visible = !soltebex.GlobalapVersion.hasEntryPaging; //!
                    btTransUsb.Visible = !soltebex.GlobalapVersion.hasEntryPaging; //!

                    // The input title and every input button caption are cleared.
                    tbInputTitle.Text = "";
                    btInputNumber.Text = "";
                    btInputMaterial.Text = "";
                    btInputLot.Text = "";
                    btInputOrder.Text = "";
                    btInputPlant.Text = "";
                    btInputCustomer.Text = "";
                    btInputDelivery.Text = "";
                    btInputNetto.Text = "";
                    btInputBrutto.Text = "";
                    btInputUnits.Text = "";
                    btInputTara.Text = "";
                    btInputComment.Text = "";
                    btInputSessionID.Text = "";
                    btInputSessionName.Text = "";
                    btInputSessionDate.Text = "";
                    btInputSessionCount.Text = "";

                    btManualZero.Text = NameSub("11956");//reset weight
                    btManualTara.Text = NameSub("11958");//set tara
                    // The tara button is visible only in AP_NO mode; the zero button stays visible
                    // in all modes.
                    btManualTara.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_NO); //!
                    btManualUnits.Text = "";

                    btSetNewSession.Text = "";
                    btSetCleanSession.Text = "";
                    btScaleMode.Text = "";

                    btComUnset.Text = "";
                    gbScaleEntry.Text = "";
                    // The switch maps g = 0 to 9 onto ten keys in a fixed order, tara first and
                    // comment last, so on an empty list each item's index equals g. The items are
                    // appended to whatever cbScaleEntryData already holds.
                    for (int g = 0; g <= 9; g++)
                    {
                        switch (g)
                        {
                            case 0:
                                cbScaleEntryData.Items.Add(NameSub("11832"));//tara
                                break;
                            case 1:
                                cbScaleEntryData.Items.Add(NameSub("11834"));//user
                                break;
                            case 2:
                                cbScaleEntryData.Items.Add(NameSub("11836"));//number
                                break;
                            case 3:
                                cbScaleEntryData.Items.Add(NameSub("11838"));//material
                                break;
                            case 4:
                                cbScaleEntryData.Items.Add(NameSub("11840"));//lot number
                                break;
                            case 5:
                                cbScaleEntryData.Items.Add(NameSub("11842"));//order
                                break;
                            case 6:
                                cbScaleEntryData.Items.Add(NameSub("11844"));//customer
                                break;
                            case 7:
                                cbScaleEntryData.Items.Add(NameSub("11846"));//plant
                                break;
                            case 8:
                                cbScaleEntryData.Items.Add(NameSub("11848"));//delivery
                                break;
                            case 9:
                                cbScaleEntryData.Items.Add(NameSub("11850"));//comment
                                break;
                        }
                    }
                    // Selecting index 0 would throw on an empty list, but the additions above
                    // always leave at least ten items.
                    cbScaleEntryData.SelectedIndex = 0;

                    btSetEntrySubstitute.Text = NameSub("11856");//substitute entry
                    btSetEntryState.Text = NameSub("11854");//set factory setting
                    lbSetState.Text = "";
                    lbSetStateValue.Text = "";
                    lbSetSerial.Text = "";
                    lbSetSerialValue.Text = "";
                    lbSetMin.Text = "";
                    lbSetMinValue.Text = "";
                    lbSetFactor.Text = "";
                    lbSetFactorValue.Text = "";
                    lbSetScaleCapa.Text = "";
                    lbSetScaleCapaValue.Text = "";

                    btSetConfigure.Text = NameSub("11950");//Einstellungen
                    btSetCalibrate.Text = NameSub("-");//""
                    btSetModeFormat.Text = NameSub("12734");//Zahlenformat
                    btSetTest.Text = NameSub("12764");//force
                    btSetAdditional.Text = NameSub("0115334");//Testzylinder auswählen

                    btSetGsServerStart.Text = NameSub("-");//""
                    btSetGsEvalStart.Text = NameSub("11464");//start data evaluation
                    btSetGsUserSearch.Text = NameSub("10516");//search
                    // SetState runs in the middle of the block, after the scale-state buttons and
                    // labels are set and before the server and user controls are shown or hidden.
                    SetState();
                    // The server label, its value and its start button are hidden in every mode.
                    lbSetGsServer.Visible = false;
                    lbSetgsServerValue.Visible = false;
                    btSetGsServerStart.Visible = false;
                    // The add-operator field shows only in AP_NO mode and the remote item field
                    // only in other modes. The file-modified pair follows the AP_NO rule as well.
                    lbSetGsUser.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_NO);
                    tbSetGsUser.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_NO);
                    lbApRemote.Visible = (soltebex.GlobalapVersion.apMode != ApMode.AP_NO);
                    tbApRemote.Visible = (soltebex.GlobalapVersion.apMode != ApMode.AP_NO);
                    lbSetGsFileModified.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_NO);
                    tbSetGsFileModified.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_NO);
                    // btSetReportOpen and btSetLogSearch share key 11468.
                    btSetReportOpen.Text = NameSub("11468");//open report
                    btSetLogSearch.Text = NameSub("11468");//search log button
                    tbSetLogSearch.Text = NameSub("11848");//session id

                    btSetReviewDump.Text = NameSub("12768");//Dump anzeigen
                    btSetReviewDumpDelete.Text = NameSub("-");//""
                    btSetReviewDrawingMode.Text = NameSub("-");//""
                    btSetReviewDrawingModeReset.Text = NameSub("12406");//reset

                    btCleanReports.Text = NameSub("12182");//delete user reports
                    btCleanError.Text = NameSub("12184");//delete error logs
                    btUpdate.Text = NameSub("12530");//check for updates
                    // The update button is visible only when the version flag hasUpdate is set.
                    btUpdate.Visible = soltebex.GlobalapVersion.hasUpdate; //!
                    btContactSite.Text = NameSub("-");//""
                    btContactForm.Text = NameSub("-");//""
                    btMasterData.Text = NameSub("-");//""
                    // The master data button appears only in AP_NFC mode.
                    btMasterData.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_NFC);  // !
                    // Deleting error logs is offered only when remote access is on and service
                    // mode is SM_YES together.
                    btCleanError.Visible = ((soltebex.GlobalapVersion.apMode != ApMode.AP_NO) && (soltebex.GlobalapVersion.serviceMode == ServiceMode.SM_YES));
                    // btCleanError gets 224 by 23 pixels in AP_NO mode and 220 by 25 otherwise.
                    // btMasterData gets 220 by 25 when the real-time chart box is checked and 224
                    // by 23 when it is not.
                    btCleanError.Size = (soltebex.GlobalapVersion.apMode == ApMode.AP_NO) ? new System.Drawing.Size(224, 23) : new System.Drawing.Size(220, 25);
                    btMasterData.Size = cbSetgsChartRealTime.Checked ? new System.Drawing.Size(220, 25) : new System.Drawing.Size(224, 23);

                    // transfer
                    for (int s = 1; s <= 11; s++)
                    {
                        // The loop visits s = 1 to 11 once each in order, so the switch works as
                        // eleven steps run in sequence.
                        switch (s)
                        {
                            case 1:
                                btMenuComPort.Text = NameSub("12192");
                                // Port, RDE and USB transfer buttons are visible without entry
                                // paging. btMenuComApp and btMenuComGt100 in cases 4 and 5 follow
                                // the opposite rule.
                                btMenuComPort.Visible = !soltebex.GlobalapVersion.hasEntryPaging; //!
                                break;
                            case 2:
                                btMenuComRdePc.Text = NameSub("12194");
                                btMenuComRdePc.Visible = !soltebex.GlobalapVersion.hasEntryPaging; //!
                                break;
                            case 3:
                                btMenuComUsb.Text = NameSub("12196");
                                btMenuComUsb.Visible = !soltebex.GlobalapVersion.hasEntryPaging; //!
                                break;
                            case 4:
                                btMenuComApp.Text = NameSub("-");
                                btMenuComApp.Visible = soltebex.GlobalapVersion.hasEntryPaging; //!
                                break;
                            case 5:
                                btMenuComGt100.Text = NameSub("-");//""
                                btMenuComGt100.Visible = soltebex.GlobalapVersion.hasEntryPaging; //!
                                break;
                            case 6:
                                btComState.Text = NameSub("-");//""
                                break;
                            case 7:
                                // Case 7 sets up the remote-access panel. Most of its controls
                                // show only in AP_TCPIP, while the host machine id label, the
                                // find-host label and the CPU id refresh show only in AP_NFC. The
                                // device refresh button needs AP_TCPIP together with CPU id mode
                                // AP_CPUID_ELEMENT.
                                lbSetGsAp.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_TCPIP);
                                lbSetGsAp.EnabledCalc = (soltebex.GlobalapVersion.apMode == ApMode.AP_TCPIP);
                                lbModelsAp.Text = NameSub("11626");
                                lbModelsAp.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_TCPIP);
                                rbApTcpIpClient.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_TCPIP);
                                rbApNfcServer.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_TCPIP);
                                lbApCpuId.Text = NameSub("-");
                                lbApRegisteredDevices.Text = NameSub("11628");
                                lbApHostMachineId.Text = NameSub("12046");
                                lbApHostMachineId.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_NFC);
                                lbApRegCpuId.Text = NameSub("12050");
                                lbApHostMachineIp.Text = NameSub("12048");
                                lbApFindHost.Text = NameSub("11788");
                                // The host IP label shows GlobalDevice.pc_ip_string as it stands,
                                // with no lookup.
                                lbApHostMachineIpENABLED.Text = soltebex.GlobalDevice.pc_ip_string;
                                lbApFindHost.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_NFC); //!
                                btApPing.Text = NameSub("11788");
                                btApPing.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_TCPIP); //!
                                btApRefreshDevices.Text = NameSub("11788");
                                btApRefreshDevices.Visible = ((soltebex.GlobalapVersion.apMode == ApMode.AP_TCPIP) && (soltebex.GlobalapVersion.apCpuIdMode == ApCpuIdMode.AP_CPUID_ELEMENT)); //!
                                btApRefreshCpuId.Text = NameSub("11788");
                                btApRefreshCpuId.Visible = (soltebex.GlobalapVersion.apMode == ApMode.AP_NFC); //!
                                btApSetGetColumns.Text = NameSub("12064");
                                btModelsApEdit.Visible = !soltebex.GlobalapVersion.hasEntryPaging;
                                break;
                            case 8:
                                // Case 8 checks the canceling box and hides all five status labels
                                // and all five status buttons.
                                cbScaleEntryCanceling.Checked = true;
                                lbApStatus01.Visible = false;
                                lbApStatus02.Visible = false;
                                lbApStatus03.Visible = false;
                                lbApStatus04.Visible = false;
                                lbApStatus05.Visible = false;
                                btApStatus01.Visible = false;
                                btApStatus02.Visible = false;
                                btApStatus03.Visible = false;
                                btApStatus04.Visible = false;
                                btApStatus05.Visible = false;
                                break;
                            case 9:
                                // Selecting the first category has its own empty catch, so an
                                // empty category list does not end the whole method through the
                                // outer catch.
                                try { cbScaleEntryDataCategory.SelectedIndex = 0; } catch { }
                                break;
                            case 10:
                                btSetList.Visible = false;
                                break;
                            case 11:
                                btSetReviewDumpDelete.Visible = false;
                                break;
                        }
                    }
                    btHelp.Text = NameSub("11612");//manual
                    // The manual button is visible only when remote access is on and service mode
                    // is SM_YES.
                    btHelp.Visible = ((soltebex.GlobalapVersion.apMode != ApMode.AP_NO) && (soltebex.GlobalapVersion.serviceMode == ServiceMode.SM_YES));

                    // Kontrollkästchen
                    cbComMessageError.Checked = false;
                    // After cbComMessageError is unchecked just above, this break ends the single
                    // pass.
                    break;
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Unselect all buttons of active side and select the clicked one
        /// </summary>
        /// <param name="btn"></param>
        /// <param name="selectedState"></param>
        /// <remarks></remarks>
        public override void selectButton(Button btn, bool selectedState)
        {
            // Forwards to the three-argument overload and passes refLockStartButton by reference,
            // so that overload can replace the stored lock start button.
            selectButton(btn, selectedState, ref refLockStartButton);
        }

        /// <summary>
        /// add binary weight to string
        /// </summary>
        /// <param name="button"></param>
        /// <param name="marked"></param>
        /// <param name="binary"></param>
        /// <remarks></remarks>
        private void markButton(Button button, bool marked, ref string binary)
        {
            // The button's Tag text is appended to binary, so Tag must not be null. For example,
            // three calls on buttons tagged "1", "0" and "1" leave binary as "101".
            button.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlLight);
            binary += button.Tag.ToString();

            // A marked button gets a red border three pixels wide and an unmarked one a black
            // border one pixel wide. The background is reset to ControlLight in both cases.
            button.FlatAppearance.BorderColor = (marked ? Color.Red : Color.Black);
            button.FlatAppearance.BorderSize = (marked ? 3 : 1);
        }
#endregion

#region "main screen functions"

        /// <summary>
        /// Get current measurements
        /// </summary>
        /// <remarks></remarks>
        public void refreshStrips()
        {
            // Delegates entirely to refreshStrips_Template_Values.
            refreshStrips_Template_Values();
        }
#endregion

#region save operations

        /// <summary>
        /// check mandatory fields
        /// </summary>
        /// <param name="confirmed">fields confirmed</param>
        /// <param name="showWarning">show warning</param>
        /// <remarks></remarks>
        private void confirmMandatoryFields(ref bool confirmed, bool showWarning = false)
        {
            // A flag that is already true returns at once, with no warning. Otherwise the warning
            // appears only when showWarning is true, and the flag is then set. Either way,
            // confirmed is true after the call.
            if (confirmed)
            {
                return;
            }
            if (showWarning)
            {
                // Text and caption both come from msg resources, and the modal box waits until the
                // user confirms it.
                MessageBox.Show(msg.fmMain_message114, msg.fmMain_message05, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            confirmed = true;
        }
#endregion

#region settings one

        /// <summary>
        /// clear the measurement objects of the frame
        /// </summary>
        /// <param name="scale">scale</param>
        /// <param name="session">session</param>
        /// <returns>always true</returns>
        /// <remarks></remarks>
        private bool resetSessionObjects(ScScale scale, ScSession session)
        {
            //no session objects
            gFrame.sc_meas = null;
            // The measurement and tara references on the shared gFrame are dropped and the
            // measurement flag is cleared, so code reading gFrame afterwards sees no active
            // measurement. The method returns true in every case.
            gFrame.sc_meas_now = false;
            gFrame.sc_tara = null;
            return true;
        }

        /// <summary>
        /// send scale settings, opening the port for the transfer if it is closed
        /// </summary>
        /// <param name="scale">scale</param>
        /// <param name="session">session</param>
        /// <param name="value">value</param>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool setScaleViaPort(ScScale scale, ScSession session, string value)
        {
            // Without a port object nothing is sent and false is returned.
            if (spDevice == null)
            {
                return false;
            }

            bool _retVal;
            // A closed port is opened just for this transfer and closed again afterwards. Either
            // way the port ends in the same open or closed state it had before the call.
            if (!spDevice.IsOpen)
            {
                gFrame.Machine_Port_open(spDevice);
                // DoEvents lets queued window messages run between the port steps, so the form
                // keeps repainting during the transfer.
                Application.DoEvents();
                // The result of setScale is what the method returns; closing the port afterwards
                // does not change it.
                _retVal = scale.setScale(session, value);
                // The wait comes after sending and before closing, and its length is computed from
                // 300 through expandTime.
                Delay(300.expandTime());
                Application.DoEvents();
                // Closing applies propCutControlCharWhenClosingPort, which is the same flag
                // the rest of the form passes when it closes the port.
                gFrame.Machine_Port_close(spDevice, propCutControlCharWhenClosingPort);
                Application.DoEvents();
            }
            else
            {
                // An already open port is used directly and stays open.
                _retVal = scale.setScale(session, value);
            }
            return _retVal;
        }

        /// <summary>
        /// set scale state factory - RESET
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void btSetEntryState_Click(object sender, EventArgs e)
        {
            // sender is cast to Button, so the handler expects to be wired only to buttons; any
            // other control type makes the cast throw InvalidCastException.
            System.Windows.Forms.Button _btn = (System.Windows.Forms.Button)sender;
            // The name comparison makes the handler act only when the clicked button is
            // btSetEntryState.
            if (_btn.Name == btSetEntryState.Name)
            {
                // The choice comes from resolving msg.fmMain_message132 through cParRplFieldSystem
                // with the extra argument true. Values 1 to 4 each pick a physical unit, and any
                // other value does nothing.
                switch (new cParRplFieldSystem(this)._getPar(msg.fmMain_message132, true))
                {
                    case 1: 
                        // All four choices set the same state, SLC_STAT_NAWI0632, and differ only
                        // in the physical unit: 1 gives SLC_PU_NRTO, 2 SLC_PU_NTRB, 3 SLC_PU_NRTA
                        // and 4 SLC_PU_NRTR.
                        changeScaleState(
                            ScScaleState.SLC_STAT_NAWI0632, 
                            ScScalePhysicalUnit.SLC_PU_NRTO);
                        break;
                     case 2:
                        changeScaleState(
                            ScScaleState.SLC_STAT_NAWI0632, 
                            ScScalePhysicalUnit.SLC_PU_NTRB);
                        break;
                     case 3:
                        changeScaleState(
                            ScScaleState.SLC_STAT_NAWI0632, 
                            ScScalePhysicalUnit.SLC_PU_NRTA);
                        break;
                     case 4:
                        changeScaleState(
                            ScScaleState.SLC_STAT_NAWI0632, 
                            ScScalePhysicalUnit.SLC_PU_NRTR);
                        break;
                     default:
                        break;
                 }
             }
        }
#endregion

#region keyboard shortcuts
        #region mainform key events

        /// <summary>
        /// 3-Scale-Menu shortcut F2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void fmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers is masked with Keys.Control, so any combination that includes Ctrl, such
            // as Ctrl+Shift+F2, counts and the key goes no further here.
            bool isCtrl =
                (e.Modifiers & Keys.Control) == Keys.Control;
            if (isCtrl)
            {
                //external picture or chart maximize
                return;
            }
            // While drawing mode is on, keys are not forwarded. Otherwise only the key code,
            // without modifiers, goes to KeyEventProcess.
            if (!gFrame.sc_drawing_mode)
            {
                KeyEventProcess(e.KeyCode);
            }
        }

        /// <summary>
        /// transfer event P
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void transferP_KeyDown(object sender, KeyEventArgs e)
        {
            // Same rule as fmMain_KeyDown: Ctrl combinations are dropped, and other keys reach
            // KeyEventProcess unless drawing mode is on.
            bool isCtrl =
                (e.Modifiers & Keys.Control) == Keys.Control;
            if (isCtrl)
            {
                //external picture or chart maximize
                return;
            }
            if (!gFrame.sc_drawing_mode)
            {
                KeyEventProcess(e.KeyCode);
            }
        }

        /// <summary>
        /// transfer event M
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void transferM_KeyDown(object sender, KeyEventArgs e)
        {
            // Same rule as fmMain_KeyDown: Ctrl combinations are dropped, and other keys reach
            // KeyEventProcess unless drawing mode is on.
            bool isCtrl =
                (e.Modifiers & Keys.Control) == Keys.Control;
            if (isCtrl)
            {
                //external picture or chart maximize
                return;
            }
            if (!gFrame.sc_drawing_mode)
            {
                KeyEventProcess(e.KeyCode);
            }
        }
        #endregion
#endregion

#region search box - setgs created new session

        /// <summary>
        /// Prepare a new session
        /// </summary>
        /// <remarks></remarks>
        public void CreateNewSession()
        {
            // Search mode is switched off and the chart data-point view is closed before the
            // session fields are reloaded.
            gFrame.sc_search_now = false;
            closeChartDataPoint();

            // Ten session header fields are reloaded from global data, each through a new
            // MITEZAProps bound to this form.
            gFrame.sc_data.e_gh30 = new MITEZAProps(this).getStringGlobaldata(scButtonBaseData.dataDep0100);
            gFrame.sc_data.e_gh50 = new MITEZAProps(this).getStringGlobaldata(scButtonBaseData.dataCus1001);
            gFrame.sc_data.e_gh60 = new MITEZAProps(this).getStringGlobaldata(scButtonBaseData.dataPlantDom7003);
            gFrame.sc_data.e_gh61 = new MITEZAProps(this).getStringGlobaldata(scButtonBaseData.dataMatDom7001);
            gFrame.sc_data.e_gh62 = new MITEZAProps(this).getStringGlobaldata(scButtonBaseData.dataMatDom7002);
            gFrame.sc_data.e_gh63 = new MITEZAProps(this).getStringGlobaldata(scButtonBaseData.dataPlantDom7004);
            gFrame.sc_data.e_gh64 = new MITEZAProps(this).getStringGlobaldata(scButtonBaseData.dataPlantDom7005);
            gFrame.sc_data.e_gh80 = new MITEZAProps(this).getStringGlobaldata(scButtonBaseData.dataMat100);
            gFrame.sc_data.e_gh90 = new MITEZAProps(this).getStringGlobaldata(scButtonBaseData.dataMsg8002);
            gFrame.sc_data.e_gh91 = new MITEZAProps(this).getStringGlobaldata(scButtonBaseData.dataMsg8003);
            // An empty session id gets a generated one: mainOb_Session, an underscore, then the
            // value from sessionIdCounterAutoInc. A prefix S and a counter value of 12, for
            // instance, give S_12. The session name e_gh40 is derived from that id only in this
            // case.
            if (gFrame.sc_data.e_gh30 == "")
            {
                gFrame.sc_data.e_gh30 = (soltebex.GlobalapVersion.mainOb_Session + "_" + sessionIdCounterAutoInc().ToString());
                gFrame.sc_data.e_gh40 = sessionIdIndexRemoveDispoRootValue(gFrame.sc_data.e_gh30);
            }
            // An empty e_gh50 is derived from e_gh30 through the same helper, whether e_gh30 came
            // from global data or was just generated.
            if (gFrame.sc_data.e_gh50 == "")
            {
                gFrame.sc_data.e_gh50 = sessionIdIndexRemoveDispoRootValue(gFrame.sc_data.e_gh30);
            }
            // e_dt_ts here and e_dt_ts1 further down each read DateTime.Now separately, so they
            // can differ by the time the steps in between take.
            gFrame.sc_data.e_dt_ts = DateTime.Now;
            // The button selection is cleared here and set again with selectButton(null, true)
            // near the end, after the fields are rebuilt.
            selectButton(null, false);
            // The scale display shows the lexicon text for key 10742, and its value, measured and
            // status boxes are emptied.
            tbMainScale.Text = NameSub("10742");//NONE
            tbMainScaleDataValue.Text = "";
            tbMainScaleMeasured.Text = "";
            tbMainScaleStatus.Text = "";
            // Scale properties go back to their starting values: tare 0, unit 100, decimals and
            // resolution from global data, state SLC_STAT_NAWI0632 and both physical unit fields
            // SLC_PU_NRTO.
            propTware = 0;
            propUnit = 100;
            propNdec = new MITEZAProps(this).getIntGlobaldata(GlobalSCVars.scDecPlaces);
            propResolution = new MITEZAProps(this).getDblGlobaldata(GlobalSCVars.scResolution);
            propState = ScScaleState.SLC_STAT_NAWI0632;
            propPU = ScScalePhysicalUnit.SLC_PU_NRTO;
            propPU_fix = ScScalePhysicalUnit.SLC_PU_NRTO;
            propSend_Measurement_Cancel = false;
            gFrame.sc_data.e_dt_ts1 = DateTime.Now;
            // All four weights are set to zero and the entry is flagged implausible.
            gFrame.sc_data.e_ww_brutto = 0;
            gFrame.sc_data.e_ww_netto = 0;
            gFrame.sc_data.e_ww_tara = 0;
            gFrame.sc_data.e_ww_self = 0;
            gFrame.sc_data.e_implausible = true;
            // Status flags are copied from global data. jumpToThePresent and its counter are read
            // before isRobot and isRobotCounter are reset further down, so gFrame keeps the values
            // stored before this call.
            gFrame.sc_status.autoRefresh =
                new MITEZAProps(this).getStateGlobaldata(scStateBaseData.autoRefresh);
            gFrame.sc_status.initding =
                new MITEZAProps(this).getStateGlobaldata(scStateBaseData.isInitding);
            gFrame.sc_status.jumpToThePresent =
                new MITEZAProps(this).getStateGlobaldata(scStateBaseData.isRobot);
            gFrame.sc_status.jumpToThePresentCounter =
                new MITEZAProps(this).getIntGlobaldata(scIntBaseData.isRobotCounter);
            gFrame.sc_status.listAddOnSingleValues =
                new MITEZAProps(this).getStateGlobaldata(scStateBaseData.autoListFillWithSingleValues);
            gFrame.sc_status.specialDisplayFlags =
                new MITEZAProps(this).getStateGlobaldata(scStateBaseData.specalDisplayFlags);
            gFrame.sc_status.monitorTabOrder =
                new MITEZAProps(this).getIntGlobaldata(scIntBaseData.monitorTabOrder);
            // Stored measurements are cleared with the default places and resolution from global
            // data, and resetData_afterFinishingBlock then runs on the same data with true.
            gFrame.sc_data.clearMeasurements(
                new MITEZAProps(this).getIntGlobaldata(GlobalSCVars.scDefaultPlaces),
                new MITEZAProps(this).getDblGlobaldata(GlobalSCVars.scResolution));
            resetData_afterFinishingBlock(gFrame.sc_data, true);
            // The state label shows the numeric enum value of propState. The serial, capacity,
            // resolution and minimum labels show their values as plain ToString text.
            lbSetStateValue.Text = ((int)propState).ToString();
            lbSetSerialValue.Text = soltebex.GlobalSI.sn_string;
            lbSetScaleCapaValue.Text = propRemoteCapacity.ToString();
            lbSetFactorValue.Text = propResolution.ToString();
            lbSetMinValue.Text = propRemoteMin.ToString();
            ShowPBottomRightLabels();
            gFrame.sc_subFolder = false;
            gFrame.sc_tab_refresh = true;
            // Global robot mode and its counter are reset to false and 0 for later reads.
            new MITEZAProps(this).setStateGlobaldata(scStateBaseData.isRobot, false);
            new MITEZAProps(this).setIntGlobaldata(scIntBaseData.isRobotCounter, 0);
            selectButton(null, true);
            // The list is processed with both flags false, the list box repainted and the scale
            // input fields disabled before callMasterDataSet runs with 0 on gFrame.sc_data.
            processList(false, false);
            repaintListBox();
            enableScaleInputFields(this, false, propUpdatePictureBox);
            callMasterDataSet(0, gFrame.sc_data);
            // The session strip gets the id, name, count and current time. e_gh10 is not assigned
            // in this method, so the count shows whatever sc_data holds after the calls above. The
            // time is formatted with the dateFormat stored in global data.
            txtToStripInputData((int)DataGridViewColumnsInput.SESSION_ID, gFrame.sc_data.e_gh30);
            txtToStripInputData((int)DataGridViewColumnsInput.SESSION_NAME, gFrame.sc_data.e_gh40);
            txtToStripInputData((int)DataGridViewColumnsInput.SESSION_COUNT, gFrame.sc_data.e_gh10);
            txtToStripInputData((int)DataGridViewColumnsInput.SESSION_TIME, c_Locale.timestampToDateString(DateTime.Now, new MITEZAProps(this).getBinaryGlobaldata(GlobalSCVars.dateFormat), false, false));
        }
#endregion

        #region panel change animations

        /// <summary>
        /// animation playback
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void panelShift_Click(object sender, EventArgs e)
        {
            // Each tab index has its own stored shift state. The handler reads it, animates the
            // matching pair of panels and stores the toggled state.
            if (tcMain.SelectedIndex == 0)
            {
                // State 0 animates with panel 0 first and state 1 with panel 1 first, with a
                // different direction sequence. The stored value then flips: 1 becomes 0 and any
                // other value becomes 1, so an unexpected value such as 2 animates nothing but is
                // saved as 1.
                int _tableState = new MITEZAProps(this).getIntGlobaldata(GlobalSCVars.scShiftIp);
                if (_tableState == 0)
                    new clsShift(ref pnTableIpShift0, ref pnTableIpShift1).Shown(clsShift.Shift.Left, clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right);
                if (_tableState == 1)
                    new clsShift(ref pnTableIpShift1, ref pnTableIpShift0).Shown(clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right, clsShift.Shift.Left);
                // The toggled value is written back at once, so the next click on this page runs
                // the animation for the other state.
                new MITEZAProps(this).setIntGlobaldata(GlobalSCVars.scShiftIp, (_tableState == 1) ? 0 : 1);
            }
            else if (tcMain.SelectedIndex == 1)
            {
                // Same toggle for tcMain page 1, stored under scShiftIpInput and applied to the
                // input data panels.
                int _tableState = new MITEZAProps(this).getIntGlobaldata(GlobalSCVars.scShiftIpInput);
                if (_tableState == 0)
                    new clsShift(ref pnInputDataShift0, ref pnInputDataShift1).Shown(clsShift.Shift.Left, clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right);
                if (_tableState == 1)
                    new clsShift(ref pnInputDataShift1, ref pnInputDataShift0).Shown(clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right, clsShift.Shift.Left);
                new MITEZAProps(this).setIntGlobaldata(GlobalSCVars.scShiftIpInput, (_tableState == 1) ? 0 : 1);
            }
            else if (tcMain.SelectedIndex == 2)
            {
            }
            else if (tcMain.SelectedIndex == 3)
            {
                // Same toggle for tcMain page 3, stored under scShiftIpCom and applied to the
                // communication panels.
                int _tableState = new MITEZAProps(this).getIntGlobaldata(GlobalSCVars.scShiftIpCom);
                if (_tableState == 0)
                    new clsShift(ref pnTableIpCom0, ref pnTableIpCom1).Shown(clsShift.Shift.Left, clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right);
                if (_tableState == 1)
                    new clsShift(ref pnTableIpCom1, ref pnTableIpCom0).Shown(clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right, clsShift.Shift.Left);
                new MITEZAProps(this).setIntGlobaldata(GlobalSCVars.scShiftIpCom, (_tableState == 1) ? 0 : 1);
            }
            else if (tcMain.SelectedIndex == 4)
            {
                // On page 4 the stored key and panel pair depend on the selected page of
                // tcSetting. Indexes 0 to 3 each have their own key, and any other index,
                // including -1 with no page selected, uses scShiftIpSetRev.
                if (tcSetting.SelectedIndex == 0)
                {
                    int _tableState = new MITEZAProps(this).getIntGlobaldata(GlobalSCVars.scShiftIpSetGs);
                    if (_tableState == 0)
                        new clsShift(ref pnSetGS01_i, ref pnSetGS01_o).Shown(clsShift.Shift.Left, clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right);
                    if (_tableState == 1)
                        new clsShift(ref pnSetGS01_o, ref pnSetGS01_i).Shown(clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right, clsShift.Shift.Left);
                    new MITEZAProps(this).setIntGlobaldata(GlobalSCVars.scShiftIpSetGs, (_tableState == 1) ? 0 : 1);
                }
                else if (tcSetting.SelectedIndex == 1)
                {
                    int _tableState = new MITEZAProps(this).getIntGlobaldata(GlobalSCVars.scShiftIpSetUs);
                    if (_tableState == 0)
                        new clsShift(ref pnSetUS01_i, ref pnSetUS01_o).Shown(clsShift.Shift.Left, clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right);
                    if (_tableState == 1)
                        new clsShift(ref pnSetUS01_o, ref pnSetUS01_i).Shown(clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right, clsShift.Shift.Left);
                    new MITEZAProps(this).setIntGlobaldata(GlobalSCVars.scShiftIpSetUs, (_tableState == 1) ? 0 : 1);
                }
                else if (tcSetting.SelectedIndex == 2)
                {
                    int _tableState = new MITEZAProps(this).getIntGlobaldata(GlobalSCVars.scShiftIpSetLog);
                    if (_tableState == 0)
                        new clsShift(ref pnTableIpSetLog01, ref pnTableIpSetLog02).Shown(clsShift.Shift.Left, clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right);
                    if (_tableState == 1)
                        new clsShift(ref pnTableIpSetLog02, ref pnTableIpSetLog01).Shown(clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right, clsShift.Shift.Left);
                    new MITEZAProps(this).setIntGlobaldata(GlobalSCVars.scShiftIpSetLog, (_tableState == 1) ? 0 : 1);
                }
                else if (tcSetting.SelectedIndex == 3)
                {
                    int _tableState = new MITEZAProps(this).getIntGlobaldata(GlobalSCVars.scShiftIpSetIfm);
                    if (_tableState == 0)
                        new clsShift(ref pnSetIf01_i, ref pnSetIf01_o).Shown(clsShift.Shift.Left, clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right);
                    if (_tableState == 1)
                        new clsShift(ref pnSetIf01_o, ref pnSetIf01_i).Shown(clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right, clsShift.Shift.Left);
                    new MITEZAProps(this).setIntGlobaldata(GlobalSCVars.scShiftIpSetIfm, (_tableState == 1) ? 0 : 1);
                }
                else
                {
                    int _tableState = new MITEZAProps(this).getIntGlobaldata(GlobalSCVars.scShiftIpSetRev);
                    if (_tableState == 0)
                        new clsShift(ref pnSetRev01_i, ref pnSetRev01_o).Shown(clsShift.Shift.Left, clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right);
                    if (_tableState == 1)
                        new clsShift(ref pnSetRev01_o, ref pnSetRev01_i).Shown(clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right, clsShift.Shift.Left);
                    new MITEZAProps(this).setIntGlobaldata(GlobalSCVars.scShiftIpSetRev, (_tableState == 1) ? 0 : 1);
                }
                return;
            }
            else
            {
                // Any tcMain index above 4, or -1 with no page selected, uses the same key and
                // panels as page 0, so both share one stored state.
                int _tableState = new MITEZAProps(this).getIntGlobaldata(GlobalSCVars.scShiftIp);
                if (_tableState == 0)
                    new clsShift(ref pnTableIpShift0, ref pnTableIpShift1).Shown(clsShift.Shift.Left, clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right);
                if (_tableState == 1)
                    new clsShift(ref pnTableIpShift1, ref pnTableIpShift0).Shown(clsShift.Shift.Left, clsShift.Shift.Right, clsShift.Shift.Right, clsShift.Shift.Left);
                new MITEZAProps(this).setIntGlobaldata(GlobalSCVars.scShiftIp, (_tableState == 1) ? 0 : 1);
            }
        }

        #endregion

        #region register and group box buttons

        /// <summary>
        /// set colors of the session list
        /// </summary>
        /// <remarks></remarks>
        private void setSessionListColors()
        {
            // Each colour comes from a newly created cHtmlPageColor: selection background from
            // user colour 1, cell text from 3 and cell background from 4. Selected text is white,
            // and headers show tomato text on light gray.
            grDataList.DefaultCellStyle.SelectionBackColor = new cHtmlPageColor().getSessionListColor(cHtmlPageColor.HtmlPageColor.PREFIX_COLOR_USER_1);
            grDataList.DefaultCellStyle.SelectionForeColor = Color.White;

            grDataList.DefaultCellStyle.ForeColor = new cHtmlPageColor().getSessionListColor(cHtmlPageColor.HtmlPageColor.PREFIX_COLOR_USER_3);
            grDataList.DefaultCellStyle.BackColor = new cHtmlPageColor().getSessionListColor(cHtmlPageColor.HtmlPageColor.PREFIX_COLOR_USER_4);
            grDataList.ColumnHeadersDefaultCellStyle.ForeColor = Color.Tomato;
            grDataList.ColumnHeadersDefaultCellStyle.BackColor = Color.LightGray;
        }

        #endregion

#region export / print binary twain type A and B

        /// <summary>
        /// export excel csv with settings below
        /// </summary>
        /// <param name="ss"></param>
        /// <param name="filename"></param>
        /// <param name="delimiter"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool exportData(ScSession ss, string filename, string delimiter=";")
        {
            // ss is passed both as the instance and as the first argument to print, together with
            // this form's decimal marker setting, and print's result is returned as is. The
            // delimiter defaults to a semicolon.
            return ss.print(ss, filename, delimiter, this.propDecimalMarkerKomma);
        }

#endregion

        #region pc port: open and send

        /// <summary>
        /// select device with entrpy file transfer default
        /// </summary>
        /// <param name="device">device Ps (defatult)</param>
        /// <remarks></remarks>
        private void selectDefaultDevice(ScScale device)
        {
            //remove auto-device-selection while change to device model selection
        }
        #endregion

    }
}
