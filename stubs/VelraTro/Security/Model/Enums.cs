// Stand-in of the host SDK (VelraTro.Security.Model): the enums of the push models and their texts.
using System;
using System.ComponentModel;
using System.Reflection;

namespace VelraTro.Security.Model
{
    /// <summary>
    /// Supervision to design form one contiguous range.
    /// </summary>
    public enum CorpType
    {
        None = 0,
        OrgSupervision = 1,
        OrgOwner = 2,
        OrgGeneralContractor = 3,
        OrgSurvey = 4,
        OrgDesign = 5,
        LaborSubcontractor = 6,
    }

    public enum ProjectType
    {
        [Description("房屋建筑工程")] Housing = 1,
        [Description("市政公用工程")] Municipal = 2,
        [Description("其他")] Other = 3,
    }

    public enum ProjectStatus
    {
        [Description("筹备")] Preparing = 1,
        [Description("在建")] Building = 2,
        [Description("停工")] Stopped = 3,
        [Description("完工")] Completed = 4,
    }

    public enum ProjectSize
    {
        [Description("大型")] Large = 1,
        [Description("中型")] Medium = 2,
        [Description("小型")] Small = 3,
    }

    public enum PersonnelStatus
    {
        InService = 1,
        Off = 2,
    }

    public enum PersonnelIdentityType
    {
        Worker = 1,
        Admin = 2,
    }

    public enum Education
    {
        None = 0,
        Primary,
        Junior,
        High,
        Techni,
        Junio,
        Bachelo,
        Master,
        Doctor,
    }

    public enum Gender
    {
        [Description("男")] Male = 1,
        [Description("女")] Female = 2,
    }

    public enum Nation
    {
        [Description("汉族")] Han = 1,
        [Description("苗族")] Miao = 2,
        [Description("布依族")] Buyi = 3,
    }

    public enum PoliticalStatus
    {
        [Description("群众")] Masses = 1,
        [Description("中共党员")] PartyMember = 2,
        [Description("共青团员")] LeagueMember = 3,
    }

    public static class EnumExtensions
    {
        /// <summary>
        /// The value's description; null for a value without one.
        /// </summary>
        public static string GetText(this Enum value)
        {
            return value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description;
        }

        public static string ToChinese(this Nation value)
        {
            return value.GetText();
        }

        public static string GetProjectTypeName(this ProjectType value)
        {
            return value.GetText();
        }

        public static string GetProjectStatusName(this ProjectStatus value)
        {
            return value.GetText();
        }

        public static string GetProjectSizeName(this ProjectSize value)
        {
            return value.GetText();
        }
    }
}
