/*
 * Holds large payloads as fixed-size segments keyed by a transfer identifier, for both directions.
 * For downloads, segments arrive one at a time until their count times the unit length reaches the
 * total; they are then joined in index order and the entry is dropped. For uploads, a whole
 * payload is split into 20480-byte segments up front and handed out by index. The upload entry is
 * dropped once the last index is fetched or a missing index is asked for. All methods share one
 * in-memory dictionary and report errors, including caught exceptions, through the result object
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalriTix.ClientModels;
using RalriTix.Client.Model;

namespace Tiger.MiddleWare.Business
{
    /// <summary>
    /// Entries live as long as this instance and are removed only by GetDownLoadPartResult and
    /// GetNeedUpLoadPartResult.
    /// </summary>
    class ActionHandler 
    {

        /// <summary>
        /// One segment list per identifier, shared by download and upload calls, so an identifier
        /// still held by either direction cannot be registered again for upload.
        /// </summary>
        Dictionary<string, List<ClientDataInteractionInfo>> ClientPartResults = new Dictionary<string, List<ClientDataInteractionInfo>>();

        /// <summary>
        /// 服务端下载分段数据时，先添加分段下载结果
        /// </summary>
        /// <param name="result">分段下载结果</param>
        public ClientMobileReportResult<bool> AddDownLoadPartResult(ClientDataInteractionInfo result)
        {

            try
            {

                // The list is created when the first segment for an identifier arrives.
                if (!ClientPartResults.Keys.Contains(result.ActionGuid))
                {
                    ClientPartResults.Add(result.ActionGuid, new List<ClientDataInteractionInfo>());
                }

                // Removing any stored segment with the same index first makes a resend replace the
                // earlier copy instead of adding a duplicate.
                ClientPartResults[result.ActionGuid].RemoveAll(_ => _.CurrentIndex == result.CurrentIndex);
                ClientPartResults[result.ActionGuid].Add(result);

                // Completion is judged by segment count times UnitLength; a segment sent again
                // replaces the earlier one with the same index, so it counts only once. Only the
                // final segment may be shorter than UnitLength, which is why >= is used.
                if (ClientPartResults[result.ActionGuid].Count * result.UnitLength >= result.DataTotalCount)
                {
                    // With UnitLength 20480 and a total of 50000, two segments give 40960 and stay
                    // pending, while the third gives 61440 and reports value true.
                    return new ClientMobileReportResult<bool>(true, true, "数据已下载完成");
                }
                else
                {
                    // Value false with success true means the call worked and more segments are
                    // expected.
                    return new ClientMobileReportResult<bool>(false, true, "数据成功下载一部分，等待下载下一部分");
                }

            }
            catch (Exception ex)
            {
                // Value and success are both false, and the message carries the exception text.
                return new ClientMobileReportResult<bool>(false, false, "数据下载失败" + ex.ToString());
            }
        }

        /// <summary>
        /// 服务端下载分段数据时，获取分段下载结果
        /// </summary>
        /// <param name="guid">分段下载的唯一标识</param>
        /// <returns>下载完整数据的结果</returns>
        public ClientMobileReportResult<byte[]> GetDownLoadPartResult(string guid)
        {
            try
            {
                // This also covers an identifier whose data was already fetched, because a
                // successful fetch removes it.
                if (!ClientPartResults.Keys.Contains(guid))
                {
                    return new ClientMobileReportResult<byte[]>(null, false, "没有找到此下载数据" );
                }

                List<byte> bytes = new List<byte>();

                // Segments are concatenated by CurrentIndex, whatever order they arrived in; the
                // code does not check for gaps, so whatever is stored at call time is joined.
                foreach (ClientDataInteractionInfo result in ClientPartResults[guid].OrderBy(_ => _.CurrentIndex))
                {
                    bytes.AddRange(result.CurrentData);
                }

                // Removing the entry makes the fetch one-shot: a second call with the same
                // identifier gets the not-found result.
                ClientPartResults.Remove(guid);

                return new ClientMobileReportResult<byte[]>(bytes.ToArray(), true, "下载成功");
            }
            catch (Exception ex)
            {
                return new ClientMobileReportResult<byte[]>(null, false, "下载失败" + ex.ToString());
            }
        }

        /// <summary>
        /// 客户端要上传大量数据时，先记录所有的数据，等待服务段索取，获取要生成分段数据的数量
        /// </summary>
        /// <param name="guid">数据唯一标识</param>
        /// <param name="result">所有的数据</param>
        /// <returns>分段的数量</returns>
        public ClientMobileReportResult<int> AddNeedUpLoadPartResult(string guid, byte[] result)
        {
            try
            {
                List<ClientDataInteractionInfo> toSave = new List<ClientDataInteractionInfo>();

                int unitKb = 20;

                // Segments are unitKb * 1024 = 20480 bytes each; for example a 50000-byte payload
                // gives indexes 0 and 1 of 20480 bytes and index 2 of 9040 bytes. An empty array
                // gives no segments and a count of 0.
                for (int i = 0; i * unitKb * 1024 < result.Length; i++)
                {
                    // A full 20480-byte segment is taken while more bytes follow. Otherwise the
                    // remainder is taken, which is also a full segment when the length is an exact
                    // multiple of 20480.
                    if ((i + 1) * unitKb * 1024 < result.Length)
                    {

                        toSave.Add(new ClientDataInteractionInfo()
                        {
                            ActionGuid = guid,
                            CurrentIndex = i,
                            CurrentData = result.ToList().GetRange(i * unitKb * 1024, unitKb * 1024).ToArray(),
                            UnitLength = unitKb * 1024,
                            DataTotalCount = result.Length
                        });
                    }
                    else
                    {
                        toSave.Add(new ClientDataInteractionInfo()
                        {
                            ActionGuid = guid,
                            CurrentIndex = i,
                            CurrentData = result.ToList().GetRange(i * unitKb * 1024, result.Length - i * unitKb * 1024).ToArray(),
                            UnitLength = unitKb * 1024,
                            DataTotalCount = result.Length
                        });
                    }
                }


                // Dictionary.Add throws if the identifier is already present. The catch below then
                // returns a count of 0 with success false, and the existing entry is left as it
                // was.
                ClientPartResults.Add(guid, toSave);

                return new ClientMobileReportResult<int>(toSave.Count(), true, "登记成功");
            }
            catch (Exception ex)
            {
                return new ClientMobileReportResult<int>(0, false, "登记失败" + ex.ToString());
            }
        }

        /// <summary>
        /// 客户端要上传大量数据时，索取数据，返回所对应所需数据的先记录下来的数据情况
        /// </summary>
        /// <param name="guid">数据唯一标识</param>
        /// <param name="currentIndex">数据分段的索引</param>
        /// <returns>返回所对应所需数据的先记录下来的数据情况</returns>
        public ClientMobileReportResult<ClientDataInteractionInfo> GetNeedUpLoadPartResult(string guid, int currentIndex)
        {
            try
            {
                if (!ClientPartResults.Keys.Contains(guid))
                {
                    return new ClientMobileReportResult<ClientDataInteractionInfo>(null, false,"没有找到此下载数据");
                }
                else if (!ClientPartResults[guid].Exists(_ => _.CurrentIndex == currentIndex))
                {
                    // Asking for an index that is not stored ends the transfer and frees the
                    // entry. The caller sees success false, which tells it to stop requesting.
                    ClientPartResults.Remove(guid);

                    return new ClientMobileReportResult<ClientDataInteractionInfo>(null, false,"已索取完最后一条数据，终止后续请求");
                }
                else
                {
                    ClientDataInteractionInfo toget = ClientPartResults[guid].Where(_ => _.CurrentIndex == currentIndex).First();

                    // Fetching the last index also drops the entry. With 3 segments, asking for
                    // index 2 gives 2 + 1 == 3, so the list is removed and the segment is still
                    // returned.
                    if (currentIndex + 1 == ClientPartResults[guid].Count)
                    {
                        ClientPartResults.Remove(guid);
                    }

                    return new ClientMobileReportResult<ClientDataInteractionInfo>(toget, true, "下载成功");
                }
            }
            catch (Exception ex)
            {
                return new ClientMobileReportResult<ClientDataInteractionInfo>(null, false, "下载失败" + ex.ToString());
            }

        }

        /// <summary>
        ///  客户端要上传大量数据时，查看是否存在有用户正在发送的数据
        /// </summary>
        /// <param name="guid">数据唯一标识</param>
        /// <param name="currentIndex">数据分段的索引</param>
        /// <returns>是否存在有用户正在发送的数据</returns>
        public ClientMobileReportResult<bool> CheckNeedUpLoadPartResultExists(string guid, int currentIndex)
        {
            try
            {
                // This is a read-only check and never removes the entry, unlike the fetch method.
                if (!ClientPartResults.Keys.Contains(guid))
                {
                    return new ClientMobileReportResult<bool>(false, true, "没有客户端正在发送的数据");
                }
                else if (!ClientPartResults[guid].Exists(_ => _.CurrentIndex == currentIndex))
                {
                    // An unknown index reports the same way as an unknown identifier, with value
                    // false and success true.
                    return new ClientMobileReportResult<bool>(false, true, "没有客户端正在发送的数据");
                }
                else
                {
                    return new ClientMobileReportResult<bool>(true, true, "有用户正在发送的数据");
                }
            }
            catch (Exception ex)
            {
                // Success false here means the query itself failed, unlike the not-found cases
                // above.
                return new ClientMobileReportResult<bool>(false, false, "查询失败" + ex.ToString());
            }

        }
    }
}
