<%@ WebService Language="C#" Class="Pwg3Service" %>
// Stand-in for pwg3service.asmx, the maker's SOAP backend, which can't be had here. One WebMethod
// for each operation that the library's two proxies call. Its state lives in files under
// DATA_DIR (environment variable; default App_Data beside this file), read on every call:
//   devices/SN          the device's record, key=value lines: master, license, group, created
//                       (yyyy-MM-dd HH:mm:ss), credits, template
//   masters/ID/licenses the licence types the master may give, ID;Description lines
//   masters/ID/groups   the master's groups, ID;Description;Credits lines
//   upd/CAT_PRD/VERSION/ENV/NAME  update packages (newest VERSION wins)
//   ori/CODE            ORI files
//   cfg/SN              generated configurations
//   events              uploaded statistics, logs and recovery results
//   aes.key             the stand-in's own AES key, made at its first use
// Sign-in and licences are stand-ins too: any non-empty signature is accepted, and licence keys
// and grants are always refused.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web.Hosting;
using System.Web.Services;

[WebService(Namespace = "http://www.obnovel.to/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class Pwg3Service : WebService
{
    const int NOSN = -1, UPD_FILE_NA = -9, INVALID_SIGN = -11, NOT_MASTER = -12, INVALID_INPUT_DATA = -13;
    const int NO_LIC = -17, FILE_NOT_EXIST = -22, NO_CREDIT = -23, DEC_ERROR = -26;
    const byte OPEN_ERR = 2, FILELEN_WRONG = 3, SEGLEN_WRONG = 4;
    const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";
    static readonly object StoreLock = new object();

    static string Data(params string[] parts)
    {
        string root = Environment.GetEnvironmentVariable("DATA_DIR");
        if (string.IsNullOrEmpty(root))
            root = HostingEnvironment.MapPath("~/App_Data");
        return Path.Combine(new[] { root }.Concat(parts).ToArray());
    }

    /* ---------- sign-in and licences (always refused) ---------- */

    [WebMethod]
    public long getseed()
    {
        byte[] seed = new byte[8];
        using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            rng.GetBytes(seed);
        return BitConverter.ToInt64(seed, 0) & long.MaxValue;
    }

    [WebMethod]
    public int auth(string id_sn, byte[] sign)
    {
        return (sign == null || sign.Length == 0) ? INVALID_SIGN : 0;
    }

    [WebMethod]
    public uint unlock(string id_sn, uint seed, byte[] sign)
    {
        return 0xFFFFFFF5;
    }

    [WebMethod]
    public int erase_pwg(string id_sn, byte[] inputdata, ref byte[] outputdata, byte[] sign)
    {
        outputdata = null;
        return NO_LIC;
    }

    [WebMethod]
    public int assign_lic(string id_coder, string coder_id_sn, byte[] sign, string id_sn, string id_lic, string id_grp)
    {
        return NO_LIC;
    }

    /* ---------- files served in segments ---------- */

    static string Md5(byte[] data)
    {
        using (MD5 md5 = MD5.Create())
            return string.Concat(md5.ComputeHash(data).Select(b => b.ToString("x2")).ToArray());
    }

    static uint Crc32(byte[] data)
    {
        uint crc = 0xFFFFFFFF;
        foreach (byte b in data)
        {
            crc ^= b;
            for (int bit = 0; bit < 8; bit++)
                crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
        }
        return ~crc;
    }

    static byte[] Segment(string file, int length, int offset, int fileLength, ref string md5)
    {
        if (file == null || !File.Exists(file))
            return new byte[] { OPEN_ERR };
        byte[] data = File.ReadAllBytes(file);
        if (data.Length != fileLength)
            return new byte[] { FILELEN_WRONG };
        if (offset < 0 || length < 0 || offset + length > data.Length)
            return new byte[] { SEGLEN_WRONG };
        byte[] segment = new byte[length];
        Array.Copy(data, offset, segment, 0, length);
        md5 = Md5(segment);
        return segment;
    }

    static long Length(string file)
    {
        return File.Exists(file) ? new FileInfo(file).Length : FILE_NOT_EXIST;
    }

    static string Package(string cat_prd)
    {
        string dir = Data("upd", cat_prd);
        if (!Directory.Exists(dir))
            return null;
        return Directory.GetDirectories(dir)
            .OrderBy(v => { Version n; return Version.TryParse(Path.GetFileName(v), out n) ? n : new Version(); })
            .ThenBy(v => v, StringComparer.Ordinal)
            .LastOrDefault();
    }

    static byte[] InfoFile(string cat_prd)
    {
        string package = Package(cat_prd);
        if (package == null)
            return null;
        StringBuilder info = new StringBuilder("PROD;" + cat_prd + ";" + Path.GetFileName(package) + "\r\n");
        foreach (string env in Directory.GetDirectories(package).OrderBy(d => d, StringComparer.Ordinal))
            foreach (string file in Directory.GetFiles(env).OrderBy(f => f, StringComparer.Ordinal))
            {
                byte[] data = File.ReadAllBytes(file);
                info.AppendFormat("{0};{1};{2};{3};0x{4:X8}\r\n", Path.GetFileName(env), Path.GetFileName(file), Md5(data), data.Length, Crc32(data));
            }
        return Encoding.ASCII.GetBytes(info.ToString());
    }

    [WebMethod]
    public long getinfofilelength(string id_sn, string cat_prd, byte[] sign)
    {
        byte[] info = InfoFile(cat_prd);
        return info == null ? UPD_FILE_NA : info.Length;
    }

    [WebMethod]
    public byte[] getupdinfo(string id_sn, string cat_prd, byte[] sign)
    {
        return InfoFile(cat_prd) ?? new byte[] { OPEN_ERR };
    }

    [WebMethod]
    public byte[] getfile(string sezione, string nomefile, int lunghezzaSegmento, int offsetSegmento, ref string md5, int lunghezzafile, string id_sn, string cat_prd)
    {
        string package = Package(cat_prd);
        return Segment(package == null ? null : Path.Combine(package, sezione, nomefile), lunghezzaSegmento, offsetSegmento, lunghezzafile, ref md5);
    }

    [WebMethod]
    public long getorilength(string id_sn, string id_coder, string cod_calibr, byte[] sign)
    {
        return Length(Data("ori", cod_calibr));
    }

    [WebMethod]
    public byte[] getorifile(string cod_calibr, int lunghezzaSegmento, int offsetSegmento, ref string md5, int lunghezzafile, string id_sn, string id_coder)
    {
        return Segment(Data("ori", cod_calibr), lunghezzaSegmento, offsetSegmento, lunghezzafile, ref md5);
    }

    [WebMethod]
    public int getvrfile(string id_sn, string id_coder, byte[] IDbuf, ref byte[] VRfile, ref string VRname, byte[] sign)
    {
        string code = Encoding.ASCII.GetString(IDbuf ?? new byte[0]).Split('\r', '\n')[0].Trim();
        string file = Data("ori", code);
        if (code.Length == 0 || !File.Exists(file))
            return FILE_NOT_EXIST;
        VRfile = File.ReadAllBytes(file);
        VRname = "ori/" + code;
        return 0;
    }

    /* ---------- the store: devices and masters ---------- */

    static Dictionary<string, string> Device(string sn)
    {
        string file = Data("devices", sn);
        if (string.IsNullOrEmpty(sn) || !File.Exists(file))
            return null;
        Dictionary<string, string> record = new Dictionary<string, string>();
        foreach (string line in File.ReadAllLines(file))
        {
            int separator = line.IndexOf('=');
            if (separator > 0)
                record[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
        }
        return record;
    }

    static Dictionary<string, string> DeviceOf(string master, string sn)
    {
        Dictionary<string, string> record = Device(sn);
        return (record != null && Field(record, "master") == master) ? record : null;
    }

    static void SaveDevice(string sn, Dictionary<string, string> record)
    {
        File.WriteAllLines(Data("devices", sn), record.Select(p => p.Key + "=" + p.Value).ToArray());
    }

    static string Field(Dictionary<string, string> record, string key)
    {
        string value;
        return (record.TryGetValue(key, out value) && value.Length > 0) ? value : null;
    }

    static int Credits(Dictionary<string, string> record)
    {
        return int.Parse(Field(record, "credits") ?? "0", CultureInfo.InvariantCulture);
    }

    static IEnumerable<KeyValuePair<string, Dictionary<string, string>>> Devices(string master)
    {
        string dir = Data("devices");
        if (!Directory.Exists(dir))
            yield break;
        foreach (string file in Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal))
        {
            string sn = Path.GetFileName(file);
            Dictionary<string, string> record = DeviceOf(master, sn);
            if (record != null)
                yield return new KeyValuePair<string, Dictionary<string, string>>(sn, record);
        }
    }

    // null where the master is unknown
    static List<string[]> MasterTable(string master, string name)
    {
        if (string.IsNullOrEmpty(master) || !Directory.Exists(Data("masters", master)))
            return null;
        string file = Data("masters", master, name);
        if (!File.Exists(file))
            return new List<string[]>();
        return File.ReadAllLines(file).Where(l => l.Trim().Length > 0).Select(l => l.Split(';')).ToList();
    }

    static object Describe(List<string[]> table, string id)
    {
        if (id == null)
            return DBNull.Value;
        string[] row = table.FirstOrDefault(r => r[0] == id);
        return row != null && row.Length > 1 ? row[1] : id;
    }

    static DataSet Table(string columns, IEnumerable<object[]> rows)
    {
        DataTable table = new DataTable("Table");
        foreach (string column in columns.Split(','))
        {
            string[] nameType = column.Split(':');
            table.Columns.Add(nameType[0], nameType.Length > 1 ? Type.GetType(nameType[1]) : typeof(string));
        }
        foreach (object[] row in rows)
            table.Rows.Add(row);
        DataSet set = new DataSet("NewDataSet");
        set.Tables.Add(table);
        return set;
    }

    [WebMethod]
    public int get_abl(string id_coder, string coder_id_sn, byte[] sign, ref DataSet ds)
    {
        List<string[]> licenses = MasterTable(id_coder, "licenses");
        if (licenses == null)
            return NOT_MASTER;
        ds = Table("ID,DESCRIPTION", licenses.Select(r => new object[] { r[0], Describe(licenses, r[0]) }));
        return 0;
    }

    [WebMethod]
    public int get_lic(string id_coder, string coder_id_sn, byte[] sign, ref DataSet ds)
    {
        List<string[]> licenses = MasterTable(id_coder, "licenses");
        if (licenses == null)
            return NOT_MASTER;
        ds = Table("ID,DESCRIPTION,COUNT:System.Int32", Devices(id_coder)
            .Select(d => Field(d.Value, "license")).Where(l => l != null)
            .GroupBy(l => l).OrderBy(g => g.Key, StringComparer.Ordinal)
            .Select(g => new object[] { g.Key, Describe(licenses, g.Key), g.Count() }));
        return 0;
    }

    [WebMethod]
    public int get_grp(string id_coder, string coder_id_sn, byte[] sign, ref DataSet ds)
    {
        List<string[]> groups = MasterTable(id_coder, "groups");
        if (groups == null)
            return NOT_MASTER;
        ds = Table("ID,DESCRIPTION,CREDITS:System.Int32", groups.Select(r => new object[] { r[0], Describe(groups, r[0]), r.Length > 2 ? int.Parse(r[2], CultureInfo.InvariantCulture) : 0 }));
        return 0;
    }

    [WebMethod]
    public int get_sn_list(string id_coder, string coder_id_sn, string date, byte[] sign, ref DataSet ds)
    {
        List<string[]> licenses = MasterTable(id_coder, "licenses"), groups = MasterTable(id_coder, "groups");
        if (licenses == null)
            return NOT_MASTER;
        DateTime from;
        if (!DateTime.TryParseExact(date, DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out from))
            return INVALID_INPUT_DATA;
        List<object[]> rows = new List<object[]>();
        foreach (KeyValuePair<string, Dictionary<string, string>> device in Devices(id_coder))
        {
            DateTime created = DateTime.ParseExact(Field(device.Value, "created"), DATE_FORMAT, CultureInfo.InvariantCulture);
            if (created < from)
                continue;
            string license = Field(device.Value, "license"), group = Field(device.Value, "group"), template = Field(device.Value, "template");
            rows.Add(new object[] { device.Key, (object)license ?? DBNull.Value, Describe(licenses, license),
                (object)group ?? DBNull.Value, Describe(groups, group), created, Credits(device.Value), (object)template ?? DBNull.Value });
        }
        ds = Table("SN,LICENSE,LICENSE_DESC,GROUP,GROUP_DESC,CREATED:System.DateTime,CREDITS:System.Int32,TEMPLATE", rows);
        return 0;
    }

    [WebMethod]
    public int mem_template(string id_sn, string template, string id_coder, string id_sn_coder, byte[] sign)
    {
        lock (StoreLock)
        {
            Dictionary<string, string> record = DeviceOf(id_coder, id_sn);
            if (record == null)
                return NOSN;
            record["template"] = template;
            SaveDevice(id_sn, record);
        }
        return 0;
    }

    /* ---------- configurations ---------- */

    static void WriteCfg(string sn, Dictionary<string, string> record)
    {
        Directory.CreateDirectory(Data("cfg"));
        File.WriteAllText(Data("cfg", sn), string.Format("SN={0}\r\nLICENSE={1}\r\nGROUP={2}\r\nTEMPLATE={3}\r\n",
            sn, Field(record, "license"), Field(record, "group"), Field(record, "template")));
    }

    [WebMethod]
    public int generate_cfg(string id_riv, string riv_id_sn, string id_sn, byte[] sign)
    {
        Dictionary<string, string> record = DeviceOf(id_riv, id_sn);
        if (record == null)
            return NOSN;
        WriteCfg(id_sn, record);
        return 0;
    }

    [WebMethod]
    public int generate_cfg_coder(string id_sn)
    {
        Dictionary<string, string> record = Device(id_sn);
        if (record == null)
            return NOSN;
        WriteCfg(id_sn, record);
        return 0;
    }

    [WebMethod]
    public long getcfginfo(string id_sn)
    {
        return Length(Data("cfg", id_sn));
    }

    [WebMethod]
    public byte[] getcfg(string id_sn, int lunghezzasegmento, int offsetSegmento, int lunghezzaFile)
    {
        string md5 = null;
        return Segment(Data("cfg", id_sn), lunghezzasegmento, offsetSegmento, lunghezzaFile, ref md5);
    }

    [WebMethod]
    public int remcfg(string id_sn)
    {
        string file = Data("cfg", id_sn);
        if (!File.Exists(file))
            return FILE_NOT_EXIST;
        File.Delete(file);
        return 0;
    }

    /* ---------- credits ---------- */

    [WebMethod]
    public int get_cred_coder(string id_coder, string coder_id_sn, byte[] sign)
    {
        Dictionary<string, string> record = DeviceOf(id_coder, coder_id_sn);
        return record == null ? NOSN : Credits(record);
    }

    [WebMethod]
    public int get_cred_pro(string id_sn, byte[] sign)
    {
        Dictionary<string, string> record = Device(id_sn);
        return record == null ? NOSN : Credits(record);
    }

    [WebMethod]
    public int trasfer_credit(string id_coder, string coder_id_sn, string id_sn, int transfer_credit, byte[] sign)
    {
        lock (StoreLock)
        {
            Dictionary<string, string> from = DeviceOf(id_coder, coder_id_sn), to = DeviceOf(id_coder, id_sn);
            if (from == null || to == null)
                return NOSN;
            if (transfer_credit < 0 || Credits(from) < transfer_credit)
                return NO_CREDIT;
            if (coder_id_sn == id_sn)
                return 0;
            from["credits"] = (Credits(from) - transfer_credit).ToString(CultureInfo.InvariantCulture);
            to["credits"] = (Credits(to) + transfer_credit).ToString(CultureInfo.InvariantCulture);
            SaveDevice(coder_id_sn, from);
            SaveDevice(id_sn, to);
        }
        return 0;
    }

    /* ---------- uploads, recorded as events ---------- */

    static int Record(string operation, string sn, params string[] values)
    {
        string line = string.Join(";", new[] { DateTime.Now.ToString(DATE_FORMAT, CultureInfo.InvariantCulture), operation, sn }.Concat(values).ToArray());
        lock (StoreLock)
            File.AppendAllText(Data("events"), line + "\n");
        return 0;
    }

    [WebMethod]
    public int pwg_stat(string id_sn, string id_coder, string id_ecu, byte[] sign)
    {
        return Record("pwg_stat", id_sn, id_coder, id_ecu);
    }

    [WebMethod]
    public int pwg_stat_dbdiff(string id_sn, string id_coder, string dbdiff, byte[] sign)
    {
        return Record("pwg_stat_dbdiff", id_sn, id_coder, dbdiff);
    }

    [WebMethod]
    public int send_info(string id_sn, string sw, string fw, byte[] sign)
    {
        return Record("send_info", id_sn, sw, fw);
    }

    [WebMethod]
    public int send_fs_nand_version(string id_sn, string fs, string nand)
    {
        return Record("send_fs_nand_version", id_sn, fs, nand);
    }

    [WebMethod]
    public int send_log(string id_sn, string log_code, string log_text, byte[] sign)
    {
        return Record("send_log", id_sn, log_code, log_text);
    }

    [WebMethod]
    public void sfbk(string id_sn, string ccd)
    {
        Record("sfbk", id_sn, ccd);
    }

    [WebMethod]
    public int recovery_completed(string id_sn, string id_coder, string result)
    {
        return Record("recovery_completed", id_sn, id_coder, result);
    }

    [WebMethod]
    public int is_sn_enabled_to_recovery(string id_sn, string id_coder)
    {
        return DeviceOf(id_coder, id_sn) != null ? 0 : 1;
    }

    /* ---------- encryption with the stand-in's own key ---------- */

    static Aes Cipher()
    {
        string file = Data("aes.key");
        Aes aes = Aes.Create();
        lock (StoreLock)
        {
            if (!File.Exists(file))
                File.WriteAllBytes(file, aes.Key);
            aes.Key = File.ReadAllBytes(file);
        }
        return aes;
    }

    [WebMethod]
    public int srvc(byte[] inputdata, ref byte[] outputdata)
    {
        byte[] plain = inputdata ?? new byte[0];
        using (Aes aes = Cipher())
        using (ICryptoTransform encryptor = aes.CreateEncryptor())
        {
            byte[] encrypted = encryptor.TransformFinalBlock(plain, 0, plain.Length);
            outputdata = aes.IV.Concat(encrypted).ToArray();
        }
        return 0;
    }

    [WebMethod]
    public int srvd(byte[] inputdata, ref byte[] outputdata)
    {
        using (Aes aes = Cipher())
        {
            if (inputdata == null || inputdata.Length < 32)
                return DEC_ERROR;
            aes.IV = inputdata.Take(16).ToArray();
            try
            {
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    outputdata = decryptor.TransformFinalBlock(inputdata, 16, inputdata.Length - 16);
            }
            catch (CryptographicException)
            {
                return DEC_ERROR;
            }
        }
        return 0;
    }
}
