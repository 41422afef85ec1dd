/*
 * Syncs adverts in two phases. First it reads every advertName and advertAddress row from the
 * remote database into parallel lists and closes the reader. Then it downloads each address with
 * one WebClient into Monitor.advertPath under its name.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace centralController.advert
{
    /// <summary>
    /// 广告管理：按云端数据库中的广告列表下载广告到本地广告目录
    /// </summary>
    public class AdvertManager
    {
        /// <summary>
        /// 更新广告，成功时info为已下载的广告名；列表读取失败或任一广告下载失败返回false
        /// </summary>
        public bool UpdateAdvert(out string info)
        {
            info = "";
            List<string> names = new List<string>();
            List<string> addresses = new List<string>();
            string sqlQueryAdvert = "select advertName, advertAddress from advert;";
            MySqlDataReader advertReader = Monitor.Monitor.remoteDBOper.Query(sqlQueryAdvert);
            // Null means the query failed; info stays empty.
            if (advertReader == null)
            {
                return false;
            }
            try
            {
                while (advertReader.Read())
                {
                    names.Add(advertReader.GetString("advertName"));
                    addresses.Add(advertReader.GetString("advertAddress"));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
            finally
            {
                // Closing the reader before any download releases its connection during the
                // network phase.
                advertReader.Close();
                advertReader.Dispose();
            }
            //下载到广告目录
            try
            {
                Directory.CreateDirectory(Monitor.Monitor.advertPath);
                using (WebClient client = new WebClient())
                {
                    for (int i = 0; i < names.Count; i++)
                    {
                        // The path is plain concatenation, so advertPath needs a trailing
                        // separator. Existing files are overwritten, and files fetched before a
                        // failure stay on disk.
                        client.DownloadFile(addresses[i], Monitor.Monitor.advertPath + names[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("广告下载失败，" + ex.Message);
                return false;
            }
            // Example: rows a.jpg and b.mp4 give a.jpg and b.mp4 on two lines; an empty table
            // returns true with empty info.
            info = string.Join("\r\n", names);
            return true;
        }
    }
}
