namespace LorraDex.AppResources;

/// <summary>
/// Strongly typed access to the strings of AppResources/Resource.resx, one property a key.
/// </summary>
public class Resource
{
    private static System.Resources.ResourceManager resourceMan;

    public static System.Resources.ResourceManager ResourceManager =>
        resourceMan ??= new System.Resources.ResourceManager("LorraDex.BlazorPlate.AppResources.Resource", typeof(Resource).Assembly);

    /// <summary>
    /// The culture the strings are read in; null reads them in the current UI culture.
    /// </summary>
    public static System.Globalization.CultureInfo Culture { get; set; }

    public static string Abbreviated_Day_Names => ResourceManager.GetString(nameof(Abbreviated_Day_Names), Culture);
    public static string Abbreviated_Month_Genitive_Names => ResourceManager.GetString(nameof(Abbreviated_Month_Genitive_Names), Culture);
    public static string Abbreviated_Month_Names => ResourceManager.GetString(nameof(Abbreviated_Month_Names), Culture);
    public static string Access => ResourceManager.GetString(nameof(Access), Culture);
    public static string Account => ResourceManager.GetString(nameof(Account), Culture);
    public static string Add_Applicant => ResourceManager.GetString(nameof(Add_Applicant), Culture);
    public static string Add_Reference => ResourceManager.GetString(nameof(Add_Reference), Culture);
    public static string Add_Tenant => ResourceManager.GetString(nameof(Add_Tenant), Culture);
    public static string AM_Designator => ResourceManager.GetString(nameof(AM_Designator), Culture);
    public static string Applicants => ResourceManager.GetString(nameof(Applicants), Culture);
    public static string Apply_for_Military => ResourceManager.GetString(nameof(Apply_for_Military), Culture);
    public static string Authorization => ResourceManager.GetString(nameof(Authorization), Culture);
    public static string BMI => ResourceManager.GetString(nameof(BMI), Culture);
    public static string BMI_Details => ResourceManager.GetString(nameof(BMI_Details), Culture);
    public static string BMI_Info => ResourceManager.GetString(nameof(BMI_Info), Culture);
    public static string Body_Mass_Index => ResourceManager.GetString(nameof(Body_Mass_Index), Culture);
    public static string Browser_Time_Zone => ResourceManager.GetString(nameof(Browser_Time_Zone), Culture);
    public static string Buy_Now => ResourceManager.GetString(nameof(Buy_Now), Culture);
    public static string Calendar => ResourceManager.GetString(nameof(Calendar), Culture);
    public static string Calendar_Week_Rule => ResourceManager.GetString(nameof(Calendar_Week_Rule), Culture);
    public static string Cancel => ResourceManager.GetString(nameof(Cancel), Culture);
    public static string Click => ResourceManager.GetString(nameof(Click), Culture);
    public static string Client_Side_Authorization => ResourceManager.GetString(nameof(Client_Side_Authorization), Culture);
    public static string Client_Side_Validation => ResourceManager.GetString(nameof(Client_Side_Validation), Culture);
    public static string Close => ResourceManager.GetString(nameof(Close), Culture);
    public static string Completed => ResourceManager.GetString(nameof(Completed), Culture);
    public static string Confirm => ResourceManager.GetString(nameof(Confirm), Culture);
    public static string ContentType => ResourceManager.GetString(nameof(ContentType), Culture);
    public static string Culture_Based_Resources => ResourceManager.GetString(nameof(Culture_Based_Resources), Culture);
    public static string Culture_Code => ResourceManager.GetString(nameof(Culture_Code), Culture);
    public static string Culture_Currency_Symbol => ResourceManager.GetString(nameof(Culture_Currency_Symbol), Culture);
    public static string Culture_DateTime_Pattern => ResourceManager.GetString(nameof(Culture_DateTime_Pattern), Culture);
    public static string Culture_Info => ResourceManager.GetString(nameof(Culture_Info), Culture);
    public static string Date_of_Birth => ResourceManager.GetString(nameof(Date_of_Birth), Culture);
    public static string Date_Separator => ResourceManager.GetString(nameof(Date_Separator), Culture);
    public static string DateTime_Format => ResourceManager.GetString(nameof(DateTime_Format), Culture);
    public static string Day_Names => ResourceManager.GetString(nameof(Day_Names), Culture);
    public static string Delete => ResourceManager.GetString(nameof(Delete), Culture);
    public static string Disable_2FA => ResourceManager.GetString(nameof(Disable_2FA), Culture);
    public static string Disable_Two_Factor_Authentication => ResourceManager.GetString(nameof(Disable_Two_Factor_Authentication), Culture);
    public static string Disabling_2FA_does_not_change_the_keys_used_in_authenticator_apps => ResourceManager.GetString(nameof(Disabling_2FA_does_not_change_the_keys_used_in_authenticator_apps), Culture);
    public static string Display_Name => ResourceManager.GetString(nameof(Display_Name), Culture);
    public static string Download => ResourceManager.GetString(nameof(Download), Culture);
    public static string Edit_Applicant => ResourceManager.GetString(nameof(Edit_Applicant), Culture);
    public static string Edit_Reference => ResourceManager.GetString(nameof(Edit_Reference), Culture);
    public static string Email => ResourceManager.GetString(nameof(Email), Culture);
    public static string Email_Confirmed => ResourceManager.GetString(nameof(Email_Confirmed), Culture);
    public static string English_Name => ResourceManager.GetString(nameof(English_Name), Culture);
    public static string Failed => ResourceManager.GetString(nameof(Failed), Culture);
    public static string File_Name => ResourceManager.GetString(nameof(File_Name), Culture);
    public static string File_Rename => ResourceManager.GetString(nameof(File_Rename), Culture);
    public static string File_upload_has_been_cancelled => ResourceManager.GetString(nameof(File_upload_has_been_cancelled), Culture);
    public static string FileName => ResourceManager.GetString(nameof(FileName), Culture);
    public static string First_Day_of_Week => ResourceManager.GetString(nameof(First_Day_of_Week), Culture);
    public static string First_Name => ResourceManager.GetString(nameof(First_Name), Culture);
    public static string Fluent_Validation => ResourceManager.GetString(nameof(Fluent_Validation), Culture);
    public static string Full_DateTime_Pattern => ResourceManager.GetString(nameof(Full_DateTime_Pattern), Culture);
    public static string Height => ResourceManager.GetString(nameof(Height), Culture);
    public static string here => ResourceManager.GetString(nameof(here), Culture);
    public static string Home => ResourceManager.GetString(nameof(Home), Culture);
    public static string If_you_wish_to_change_the_key_used_in_an_authenticator_app_you_should => ResourceManager.GetString(nameof(If_you_wish_to_change_the_key_used_in_an_authenticator_app_you_should), Culture);
    public static string In_Progress => ResourceManager.GetString(nameof(In_Progress), Culture);
    public static string Job_Title => ResourceManager.GetString(nameof(Job_Title), Culture);
    public static string Last_Name => ResourceManager.GetString(nameof(Last_Name), Culture);
    public static string Local_Time => ResourceManager.GetString(nameof(Local_Time), Culture);
    public static string Localization => ResourceManager.GetString(nameof(Localization), Culture);
    public static string Login => ResourceManager.GetString(nameof(Login), Culture);
    public static string Logout => ResourceManager.GetString(nameof(Logout), Culture);
    public static string Long_Date_Pattern => ResourceManager.GetString(nameof(Long_Date_Pattern), Culture);
    public static string Long_Time_Pattern => ResourceManager.GetString(nameof(Long_Time_Pattern), Culture);
    public static string Lorem => ResourceManager.GetString(nameof(Lorem), Culture);
    public static string Month_Day_Pattern => ResourceManager.GetString(nameof(Month_Day_Pattern), Culture);
    public static string Month_Genitive_Names => ResourceManager.GetString(nameof(Month_Genitive_Names), Culture);
    public static string Month_Names => ResourceManager.GetString(nameof(Month_Names), Culture);
    public static string My_Profile => ResourceManager.GetString(nameof(My_Profile), Culture);
    public static string My_Tenant => ResourceManager.GetString(nameof(My_Tenant), Culture);
    public static string Name => ResourceManager.GetString(nameof(Name), Culture);
    public static string Native_Calendar_Name => ResourceManager.GetString(nameof(Native_Calendar_Name), Culture);
    public static string Native_Name => ResourceManager.GetString(nameof(Native_Name), Culture);
    public static string Options => ResourceManager.GetString(nameof(Options), Culture);
    public static string Pending => ResourceManager.GetString(nameof(Pending), Culture);
    public static string Phone_Number => ResourceManager.GetString(nameof(Phone_Number), Culture);
    public static string Play => ResourceManager.GetString(nameof(Play), Culture);
    public static string Please_provide_new_name_for_the_file_or_leave_it_as_is => ResourceManager.GetString(nameof(Please_provide_new_name_for_the_file_or_leave_it_as_is), Culture);
    public static string Please_wait_while_we_securely_deauthenticate_your_session_and_sign_you_out_from_our_app => ResourceManager.GetString(nameof(Please_wait_while_we_securely_deauthenticate_your_session_and_sign_you_out_from_our_app), Culture);
    public static string PM_Designator => ResourceManager.GetString(nameof(PM_Designator), Culture);
    public static string Proof_of_Concepts => ResourceManager.GetString(nameof(Proof_of_Concepts), Culture);
    public static string Properties => ResourceManager.GetString(nameof(Properties), Culture);
    public static string Property => ResourceManager.GetString(nameof(Property), Culture);
    public static string QueryString => ResourceManager.GetString(nameof(QueryString), Culture);
    public static string Register => ResourceManager.GetString(nameof(Register), Culture);
    public static string reset_your_authenticator_keys => ResourceManager.GetString(nameof(reset_your_authenticator_keys), Culture);
    public static string Resources => ResourceManager.GetString(nameof(Resources), Culture);
    public static string RFC1123_Pattern => ResourceManager.GetString(nameof(RFC1123_Pattern), Culture);
    public static string Rows_Per_Page => ResourceManager.GetString(nameof(Rows_Per_Page), Culture);
    public static string Save => ResourceManager.GetString(nameof(Save), Culture);
    public static string Search => ResourceManager.GetString(nameof(Search), Culture);
    public static string Server_Side_Authorization => ResourceManager.GetString(nameof(Server_Side_Authorization), Culture);
    public static string Settings => ResourceManager.GetString(nameof(Settings), Culture);
    public static string Short_Date_Pattern => ResourceManager.GetString(nameof(Short_Date_Pattern), Culture);
    public static string Short_Time_Pattern => ResourceManager.GetString(nameof(Short_Time_Pattern), Culture);
    public static string Shortest_Day_Names => ResourceManager.GetString(nameof(Shortest_Day_Names), Culture);
    public static string SignInWith => ResourceManager.GetString(nameof(SignInWith), Culture);
    public static string Sortable_DateTime_Pattern => ResourceManager.GetString(nameof(Sortable_DateTime_Pattern), Culture);
    public static string SSN => ResourceManager.GetString(nameof(SSN), Culture);
    public static string Status => ResourceManager.GetString(nameof(Status), Culture);
    public static string Stop => ResourceManager.GetString(nameof(Stop), Culture);
    public static string Submit => ResourceManager.GetString(nameof(Submit), Culture);
    public static string Surname => ResourceManager.GetString(nameof(Surname), Culture);
    public static string Tenants => ResourceManager.GetString(nameof(Tenants), Culture);
    public static string Thank_you_for_confirming_your_email => ResourceManager.GetString(nameof(Thank_you_for_confirming_your_email), Culture);
    public static string This_action_only_disables_2FA => ResourceManager.GetString(nameof(This_action_only_disables_2FA), Culture);
    public static string Time_Separator => ResourceManager.GetString(nameof(Time_Separator), Culture);
    public static string Time_Zone_Info => ResourceManager.GetString(nameof(Time_Zone_Info), Culture);
    public static string Time_Zone_OffSet => ResourceManager.GetString(nameof(Time_Zone_OffSet), Culture);
    public static string Tips => ResourceManager.GetString(nameof(Tips), Culture);
    public static string Title => ResourceManager.GetString(nameof(Title), Culture);
    public static string to_login => ResourceManager.GetString(nameof(to_login), Culture);
    public static string UI_Culture_Code => ResourceManager.GetString(nameof(UI_Culture_Code), Culture);
    public static string Universal_Sortable_DateTime_Pattern => ResourceManager.GetString(nameof(Universal_Sortable_DateTime_Pattern), Culture);
    public static string Validation_Summary => ResourceManager.GetString(nameof(Validation_Summary), Culture);
    public static string Value => ResourceManager.GetString(nameof(Value), Culture);
    public static string Weight => ResourceManager.GetString(nameof(Weight), Culture);
    public static string Year_Month_Pattern => ResourceManager.GetString(nameof(Year_Month_Pattern), Culture);
    public static string Ispum => ResourceManager.GetString(nameof(Ispum), Culture);
}
