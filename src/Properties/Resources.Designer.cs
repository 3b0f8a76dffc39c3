namespace Struktograf2.Properties {

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Runtime.CompilerServices.CompilerGenerated]
    internal class Resources {

        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Struktograf2.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static string S(string key) {
            return ResourceManager.GetString(key, resourceCulture);
        }

        private static System.Drawing.Bitmap B(string key) {
            object obj = ResourceManager.GetObject(key, resourceCulture);
            return (System.Drawing.Bitmap)obj;
        }

        internal static System.Drawing.Bitmap accessories_text_editor { get { return B("accessories-text-editor"); } }
        internal static string Anleitung { get { return S("Anleitung"); } }
        internal static string btnAccept { get { return S("btnAccept"); } }
        internal static string btnCancel { get { return S("btnCancel"); } }
        internal static string btnOK { get { return S("btnOK"); } }
        internal static string dlgAdd { get { return S("dlgAdd"); } }
        internal static string dlgArgument { get { return S("dlgArgument"); } }
        internal static string dlgArgumentList { get { return S("dlgArgumentList"); } }
        internal static string dlgArrayCountExplanation { get { return S("dlgArrayCountExplanation"); } }
        internal static string dlgArrayIndex { get { return S("dlgArrayIndex"); } }
        internal static string dlgArrayLength { get { return S("dlgArrayLength"); } }
        internal static string dlgBranches { get { return S("dlgBranches"); } }
        internal static string dlgBranchesCannotBeDeleted { get { return S("dlgBranchesCannotBeDeleted"); } }
        internal static string dlgCancel { get { return S("dlgCancel"); } }
        internal static string dlgCanCreateOwnTypes { get { return S("dlgCanCreateOwnTypes"); } }
        internal static string dlgChangeVariableName { get { return S("dlgChangeVariableName"); } }
        internal static string dlgClickBeforePrint { get { return S("dlgClickBeforePrint"); } }
        internal static string dlgCodeEditor { get { return S("dlgCodeEditor"); } }
        internal static string dlgConflictText1 { get { return S("dlgConflictText1"); } }
        internal static string dlgConflictText2 { get { return S("dlgConflictText2"); } }
        internal static string dlgCount { get { return S("dlgCount"); } }
        internal static string dlgDeclareLocaleVariables { get { return S("dlgDeclareLocaleVariables"); } }
        internal static string dlgDefineFunctionHeader { get { return S("dlgDefineFunctionHeader"); } }
        internal static string dlgDelete { get { return S("dlgDelete"); } }
        internal static string dlgDescription { get { return S("dlgDescription"); } }
        internal static string dlgDoubleClickForEdit { get { return S("dlgDoubleClickForEdit"); } }
        internal static string dlgEditConflicts { get { return S("dlgEditConflicts"); } }
        internal static string dlgEditDataTypes { get { return S("dlgEditDataTypes"); } }
        internal static string dlgEditParameterList { get { return S("dlgEditParameterList"); } }
        internal static string dlgEditSwitchStatement { get { return S("dlgEditSwitchStatement"); } }
        internal static string dlgEditVariables { get { return S("dlgEditVariables"); } }
        internal static string dlgEnumeration { get { return S("dlgEnumeration"); } }
        internal static string dlgErrorType { get { return S("dlgErrorType"); } }
        internal static string dlgFunctionCallCodeForm { get { return S("dlgFunctionCallCodeForm"); } }
        internal static string dlgFunctionName { get { return S("dlgFunctionName"); } }
        internal static string dlgHasDefaultBranch { get { return S("dlgHasDefaultBranch"); } }
        internal static string dlgInputCode { get { return S("dlgInputCode"); } }
        internal static string dlgInputTitle { get { return S("dlgInputTitle"); } }
        internal static string dlgInsertVariable { get { return S("dlgInsertVariable"); } }
        internal static string dlgLocalVariables { get { return S("dlgLocalVariables"); } }
        internal static string dlgMeaning { get { return S("dlgMeaning"); } }
        internal static string dlgName { get { return S("dlgName"); } }
        internal static string dlgNew { get { return S("dlgNew"); } }
        internal static string dlgNewProject { get { return S("dlgNewProject"); } }
        internal static string dlgNewStructogram { get { return S("dlgNewStructogram"); } }
        internal static string dlgNewVariable { get { return S("dlgNewVariable"); } }
        internal static string dlgNo { get { return S("dlgNo"); } }
        internal static string dlgOnlyEmptyBranches { get { return S("dlgOnlyEmptyBranches"); } }
        internal static string dlgOpenStructByFunctionCall { get { return S("dlgOpenStructByFunctionCall"); } }
        internal static string dlgOpenStructogram { get { return S("dlgOpenStructogram"); } }
        internal static string dlgParameter { get { return S("dlgParameter"); } }
        internal static string dlgParameterList { get { return S("dlgParameterList"); } }
        internal static string dlgParameterType { get { return S("dlgParameterType"); } }
        internal static string dlgPointer { get { return S("dlgPointer"); } }
        internal static string dlgPointerYesNo { get { return S("dlgPointerYesNo"); } }
        internal static string dlgPrintingImpossible { get { return S("dlgPrintingImpossible"); } }
        internal static string dlgReference { get { return S("dlgReference"); } }
        internal static string dlgRenameStructogram { get { return S("dlgRenameStructogram"); } }
        internal static string dlgReturnType { get { return S("dlgReturnType"); } }
        internal static string dlgSaveOnClose { get { return S("dlgSaveOnClose"); } }
        internal static string dlgSearch { get { return S("dlgSearch"); } }
        internal static string dlgSelectDirectory { get { return S("dlgSelectDirectory"); } }
        internal static string dlgSelectionText { get { return S("dlgSelectionText"); } }
        internal static string dlgSelectTypeFromList { get { return S("dlgSelectTypeFromList"); } }
        internal static string dlgStandard { get { return S("dlgStandard"); } }
        internal static string dlgStructograms { get { return S("dlgStructograms"); } }
        internal static string dlgStructTitleEdit { get { return S("dlgStructTitleEdit"); } }
        internal static string dlgStructure { get { return S("dlgStructure"); } }
        internal static string dlgType { get { return S("dlgType"); } }
        internal static string dlgValue { get { return S("dlgValue"); } }
        internal static string dlgVariableForm { get { return S("dlgVariableForm"); } }
        internal static string dlgVariableNameAssigned { get { return S("dlgVariableNameAssigned"); } }
        internal static string dlgVariablesList { get { return S("dlgVariablesList"); } }
        internal static string dlgWithoutSemicolon { get { return S("dlgWithoutSemicolon"); } }
        internal static string dlgYes { get { return S("dlgYes"); } }
        internal static System.Drawing.Bitmap edit_copy { get { return B("edit-copy"); } }
        internal static System.Drawing.Bitmap edit_cut { get { return B("edit-cut"); } }
        internal static System.Drawing.Bitmap edit_paste { get { return B("edit-paste"); } }
        internal static string lblNewVariable { get { return S("lblNewVariable"); } }
        internal static string lblNumber { get { return S("lblNumber"); } }
        internal static string lblType { get { return S("lblType"); } }
        internal static string lblVariables { get { return S("lblVariables"); } }
        internal static string menuAbout { get { return S("menuAbout"); } }
        internal static string menuArrange { get { return S("menuArrange"); } }
        internal static string menuArrangeHorizontally { get { return S("menuArrangeHorizontally"); } }
        internal static string menuArrangeVertically { get { return S("menuArrangeVertically"); } }
        internal static string menuBottomLoop { get { return S("menuBottomLoop"); } }
        internal static string menuChangeToBottomLoop { get { return S("menuChangeToBottomLoop"); } }
        internal static string menuChangeToTopLoop { get { return S("menuChangeToTopLoop"); } }
        internal static string menuClose { get { return S("menuClose"); } }
        internal static string menuCloseAll { get { return S("menuCloseAll"); } }
        internal static string menuCloseProject { get { return S("menuCloseProject"); } }
        internal static string menuCloseStructogram { get { return S("menuCloseStructogram"); } }
        internal static string menuCode { get { return S("menuCode"); } }
        internal static string menuCodeView { get { return S("menuCodeView"); } }
        internal static string menuConditionalStatement { get { return S("menuConditionalStatement"); } }
        internal static string menuCopy { get { return S("menuCopy"); } }
        internal static string menuCopyGraphicToClipboard { get { return S("menuCopyGraphicToClipboard"); } }
        internal static string menuCreateProjectCode { get { return S("menuCreateProjectCode"); } }
        internal static string menuCut { get { return S("menuCut"); } }
        internal static string menuDataTypes { get { return S("menuDataTypes"); } }
        internal static string menuDelete { get { return S("menuDelete"); } }
        internal static string menuDeleteStructogram { get { return S("menuDeleteStructogram"); } }
        internal static string menuEdit { get { return S("menuEdit"); } }
        internal static string menuEditCode { get { return S("menuEditCode"); } }
        internal static string menuEditText { get { return S("menuEditText"); } }
        internal static string menuEnlarge { get { return S("menuEnlarge"); } }
        internal static string menuFile { get { return S("menuFile"); } }
        internal static string menuFindVariableConflicts { get { return S("menuFindVariableConflicts"); } }
        internal static string menuFontSize { get { return S("menuFontSize"); } }
        internal static string menuFunctionCall { get { return S("menuFunctionCall"); } }
        internal static string menuGlobalVariables { get { return S("menuGlobalVariables"); } }
        internal static string menuHelp { get { return S("menuHelp"); } }
        internal static string menuIndex { get { return S("menuIndex"); } }
        internal static string menuManual { get { return S("menuManual"); } }
        internal static string menuNewProject { get { return S("menuNewProject"); } }
        internal static string menuNewStructogram { get { return S("menuNewStructogram"); } }
        internal static string menuNormalView { get { return S("menuNormalView"); } }
        internal static string menuOpen { get { return S("menuOpen"); } }
        internal static string menuOpenProject { get { return S("menuOpenProject"); } }
        internal static string menuOpenStructogram { get { return S("menuOpenStructogram"); } }
        internal static string menuOpenStructogramFromFile { get { return S("menuOpenStructogramFromFile"); } }
        internal static string menuOpenThisStructogram { get { return S("menuOpenThisStructogram"); } }
        internal static string menuOptions { get { return S("menuOptions"); } }
        internal static string menuPageSetup { get { return S("menuPageSetup"); } }
        internal static string menuPaste { get { return S("menuPaste"); } }
        internal static string menuPrint { get { return S("menuPrint"); } }
        internal static string menuPrintPreview { get { return S("menuPrintPreview"); } }
        internal static string menuProject { get { return S("menuProject"); } }
        internal static string menuQuit { get { return S("menuQuit"); } }
        internal static string menuReDo { get { return S("menuReDo"); } }
        internal static string menuReduce { get { return S("menuReduce"); } }
        internal static string menuRemoveLoop { get { return S("menuRemoveLoop"); } }
        internal static string menuSave { get { return S("menuSave"); } }
        internal static string menuSaveAs { get { return S("menuSaveAs"); } }
        internal static string menuSaveCode { get { return S("menuSaveCode"); } }
        internal static string menuSaveCodeAs { get { return S("menuSaveCodeAs"); } }
        internal static string menuSaveCodeInMultipleFiles { get { return S("menuSaveCodeInMultipleFiles"); } }
        internal static string menuSaveCodeInSingleFile { get { return S("menuSaveCodeInSingleFile"); } }
        internal static string menuSaveStruktogram { get { return S("menuSaveStruktogram"); } }
        internal static string menuSaveStruktogramAs { get { return S("menuSaveStruktogramAs"); } }
        internal static string menuShowStructogramCode { get { return S("menuShowStructogramCode"); } }
        internal static string menuStatement { get { return S("menuStatement"); } }
        internal static string menuSurroundByBottomLoop { get { return S("menuSurroundByBottomLoop"); } }
        internal static string menuSurroundByTopLoop { get { return S("menuSurroundByTopLoop"); } }
        internal static string menuSwitchStatement { get { return S("menuSwitchStatement"); } }
        internal static string menuTopLoop { get { return S("menuTopLoop"); } }
        internal static string menuUndo { get { return S("menuUndo"); } }
        internal static string menuUpdateProject { get { return S("menuUpdateProject"); } }
        internal static string menuView { get { return S("menuView"); } }
        internal static string menuWindows { get { return S("menuWindows"); } }
        internal static string menuZoom { get { return S("menuZoom"); } }
        internal static System.Drawing.Bitmap MFA_Aktiviert { get { return B("MFA_Aktiviert"); } }
        internal static System.Drawing.Bitmap MFA_deaktiviert { get { return B("MFA_deaktiviert"); } }
        internal static System.Drawing.Bitmap multipleSelectTrue { get { return B("multipleSelectTrue"); } }
        internal static System.Drawing.Bitmap save { get { return B("save"); } }
        internal static System.Drawing.Bitmap save1 { get { return B("save1"); } }
        internal static string textBoxDescriptionText { get { return S("textBoxDescriptionText"); } }
        internal static string txtArgCountNotMatchingParams { get { return S("txtArgCountNotMatchingParams"); } }
        internal static string txtArgParamConfict { get { return S("txtArgParamConfict"); } }
        internal static string txtArgTypeNotMatchingParamType { get { return S("txtArgTypeNotMatchingParamType"); } }
        internal static string txtChooseOtherName { get { return S("txtChooseOtherName"); } }
        internal static string txtDefaultName { get { return S("txtDefaultName"); } }
        internal static string txtDefaultNameOfMain { get { return S("txtDefaultNameOfMain"); } }
        internal static string txtDeleteStructogramQuestion { get { return S("txtDeleteStructogramQuestion"); } }
        internal static string txtFuncNotExists { get { return S("txtFuncNotExists"); } }
        internal static string txtFunctionCallConflict { get { return S("txtFunctionCallConflict"); } }
        internal static string txtFunctionNameMissing { get { return S("txtFunctionNameMissing"); } }
        internal static string txtNoArgMatchingParam { get { return S("txtNoArgMatchingParam"); } }
        internal static string txtSourceBlockContainsTargetBlock { get { return S("txtSourceBlockContainsTargetBlock"); } }
        internal static string txtSourceBlockEqualsTargetBlock { get { return S("txtSourceBlockEqualsTargetBlock"); } }
        internal static string txtTypeNotMatchingFunction { get { return S("txtTypeNotMatchingFunction"); } }
        internal static string txtWrongVarDeclaration { get { return S("txtWrongVarDeclaration"); } }
        internal static System.Drawing.Bitmap Zurück { get { return B("Zurück"); } }
    }
}
