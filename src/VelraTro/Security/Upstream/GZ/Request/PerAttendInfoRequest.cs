/*
 * Builds the attendance upload: a POST to /uploadPerAttendInfo/ whose JSON body comes from a
 * sequence of items passed to the base enumerable request. Each item pairs one attendance record
 * with the project person it belongs to. Unlike the contract and employee models, the attendance
 * record does not implement ISyncItem and has no ignored bookkeeping fields.
 */
using VelraTro.Security.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.GZ.Request
{
    /// <summary>
    /// 考切
    /// </summary>
    [PostRequest("/uploadPerAttendInfo/", "application/json")]
    public class PerAttendInfoRequest : BaseIEnumerableRequest<PerAttendItem>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="items"></param>
        public PerAttendInfoRequest(IEnumerable<PerAttendItem> items)
            : base(items)
        {

        }

        /// <summary>
        /// 初始化
        /// </summary>
        public PerAttendInfoRequest() { }
    }

    /// <summary>
    /// Both halves are serialized under their own keys; neither is marked [Required] on this type.
    /// </summary>
    public class PerAttendItem
    {
        /// <summary>
        /// 考切实体
        /// </summary>
        [JsonProperty("attendance")]
        public AttendanceInfo AttendanceInfo { get; set; }

        /// <summary>
        /// 项目人员
        /// </summary>
        [JsonProperty("projectPerson")]
        public ProjectPersonInfo ProjectPersonInfo { get; set; }
    }

    /// <summary>
    /// Time, way, direction and channel are required, while the coordinates and the face photo are
    /// optional. Lon and lat are strings, so no numeric range is enforced.
    /// </summary>
    public class AttendanceInfo
    {
        /// <summary>
        /// 考勤时间
        /// </summary>
        [Required]
        [JsonProperty("attendTime")]
        public string AttendTime { get; set; }

        /// <summary>
        /// 通行方式
        /// </summary>
        [Required]
        [JsonProperty("attendWay")]
        public string AttendWay { get; set; }

        /// <summary>
        /// 通行方向
        /// </summary>
        [Required]
        [JsonProperty("direction")]
        public string Direction { get; set; }

        /// <summary>
        /// 刷脸时近照
        /// </summary>
        [JsonProperty("swipeRecentPhotos")]
        public string SwipeRecentPhotos { get; set; }

        /// <summary>
        /// 通行方式渠道
        /// </summary>
        [Required]
        [JsonProperty("channel")]
        public string Channel { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        [JsonProperty("lon")]
        public string Lon { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        [JsonProperty("lat")]
        public string Lat { get; set; }
    }
}
