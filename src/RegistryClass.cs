/*
 * Keeps trial and license state as string values under one HKEY_CURRENT_USER subkey. Reg_Put,
 * Reg_Get and Reg_Del handle the registry access and swallow exceptions, so failures show up as
 * null or do nothing. The serial number is generated on first request and saved. The trial start
 * day is stored as yyyyMMdd and counts as valid for siyoukikan more days. A license is accepted
 * when it equals a fixed key, or when its 4th and 7th characters match the last two digits of the
 * stored serial number.
 */
using System;
using System.Globalization;
using Microsoft.Win32;

internal class RegistryClass
{
    /// <summary>
    /// Returned unchanged by Get_contKey; the form compares the text box against it.
    /// </summary>
    string ContKey;                //継続使用キー                             

    /// <summary>
    /// Path relative to HKEY_CURRENT_USER.
    /// </summary>
    string rKeyName;        //キーの名前
    /// <summary>
    /// Value names under rKeyName.
    /// </summary>
    string cSerialNumber;   //シリアルナンバー
    string cExpirationDate; //試用限度日
    string cLicenseKey;     //ライセンスキー

    string LKey;            //ライセンスキー

    /// <summary>
    /// Number of days after the stored start day that the trial stays valid.
    /// </summary>
    int siyoukikan; //試用機関

    public RegistryClass()
    {
        ContKey = "CONTINUATION_KEY_PLACEHOLDER";       //継続使用キー
        rKeyName = "SOFTWARE\\RALVEREL\\CalcRALVEREL";
        cSerialNumber = "SerialNumber";
        cExpirationDate = "ExpirationDate";
        cLicenseKey = "LicenseKey";

        LKey = "LICENSE_KEY_PLACEHOLDER";             //ライセンスキー
        siyoukikan = 30;                     //試用機関
    }

    //継続キー取得
    public string Get_contKey()
    {
        string Result = ContKey;
        return Result;
    }

    //ライセンスキー取得
    public string Get_LicenseKey()
    {
        string Result = null;

        //ライセンスキー取得
        Result = Reg_Get(cLicenseKey);

        if (Result == null)
        {
            Result = null;
        }

        return Result;
    }

    //シリアルナンバーの取得とキー生成
    public string Check_SerialNumber()
    {
        //取得値
        string Result = null;
        // Null when the subkey or value is missing, because Reg_Get swallows the resulting
        // exception.
        Result = Reg_Get(cSerialNumber);

        if (Result == null)
        {
            //ビットフィールドにある日付と時間の情報を表す 64 ビットの符号付き整数、符号を整数裂んにする
            int mm;
            int ss;
            DateTime dt = DateTime.Now;

            // ToBinary yields a 64-bit value, and the cast keeps only its low 32 bits, which may
            // be negative.
            mm = (int)dt.ToBinary();
            // The remainder lies between -9999 and 9999, so ss is in the range 0 to 9999.
            ss = Math.Abs(mm % 10000);

            // Pads to seven digits, for example 4321 becomes "0004321".
            Result = ss.ToString("0000000");
            Reg_Put(cSerialNumber, Result);
        }

        return Result;
    }

    //試用期間リセット
    public bool Reset_ExpirationDate()
    {
        string sActiveDay = null;

        bool bRetResult = false;

        DateTime dt = DateTime.Now;

        //試用期限日
        sActiveDay = dt.ToString("yyyyMMdd");
        // Writes today's date, which starts a new trial window.
        Reg_Put(cExpirationDate, sActiveDay);
        bRetResult = true;

        return bRetResult;
    }

    //試用期間チェック
    public bool Check_ExpirationDate()
    {
        string sActiveDay = null;
        DateTime dt;

        //ライセンスキー取得済
        if (Get_LicenseKey() != null)
        {
            return true;
        }

        //初回起動時は試用期間開始
        sActiveDay = Reg_Get(cExpirationDate);
        if (sActiveDay == null)
        {
            // On first run there is no stored date, so the trial starts now and the check passes.
            return Reset_ExpirationDate();
        }

        //日付でない値は期限切れ
        if (!DateTime.TryParseExact(sActiveDay, "yyyyMMdd", null, DateTimeStyles.None, out dt))
        {
            // A stored value that is not in yyyyMMdd form counts as expired.
            return false;
        }

        // A stored day D passes through D plus 30 days inclusive, so the trial covers 31 calendar
        // days counting D.
        return DateTime.Now.Date <= dt.AddDays(siyoukikan);
    }

    //ライセンスキーチェック
    public string Check_LicenseKey(string license)
    {
        string Result = null;

        //現在のシリアルナンバー
        string c_serialNumber;

        string syo = null;
        string dai = null;

        string sr = null;
        string dr = null;

        if (license == LKey)
        {
            Result = license;
            Reg_Put(cLicenseKey, Result);
        }
        else
        {
            //ライセンスキーの桁数は7桁
            if (license.Length != 7)
            {
                return Result;
            }

            //現在のシリアルナンバー
            c_serialNumber = Reg_Get(cSerialNumber);

            //ライセンスキーから算出したシリアルナンバー

            syo = c_serialNumber.Substring(5, 1);
            dai = c_serialNumber.Substring(6, 1);

            sr = license.Substring(3, 1);
            dr = license.Substring(6,1);

            // For serial "0004321", a key whose 4th character is 2 and whose 7th is 1 is accepted.
            if ((syo == sr) && (dai == dr))
            {
                Result = license;
                Reg_Put(cLicenseKey, Result);
            }
        }

        return Result;
    }

    //レジストリに値設定
    public void Reg_Put(string name,string value)
    {
        RegistryKey rKey = null;

        try
        {
            // Opens the subkey for writing, creating it first if it does not exist.
            rKey = Registry.CurrentUser.CreateSubKey(rKeyName);
            rKey.SetValue(name, value);
            rKey.Close();
        }
        catch (Exception)
        {
        }
    }

    //レジストリに値取得
    public string Reg_Get(string name)
    {
        RegistryKey rKey = null;
        string Result = null;

        rKey = null;
        Result = null;

        try
        {
            // Returns null when the subkey is missing, so the GetValue call throws and Result
            // stays null.
            rKey = Registry.CurrentUser.OpenSubKey(rKeyName);
            Result = (string)rKey.GetValue(name);
            rKey.Close();
        }
        catch (Exception) { }

        return Result;
    }

    //レジストリ削除
    public void Reg_Del(string name)
    {
        RegistryKey rKey = null;

        try
        {
            rKey = Registry.CurrentUser.OpenSubKey(rKeyName, true);
            // Passing false makes a missing value a no-op instead of an exception.
            rKey.DeleteValue(name, false);
            rKey.Close();
        }
        catch (Exception) { }
    }
}
