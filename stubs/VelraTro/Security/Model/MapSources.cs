// Stand-in of the host SDK: the host models that AutoMapperConfigure maps from, with the members it names.
namespace VelraTro.Security.Model.Attendances
{
    public class AttendanceInfo
    {
    }

    public class ProjectPersonInfo
    {
    }

    public class PushEmployees
    {
        public string GenderVal { get; set; }

        public string EducationVal { get; set; }

        public string NationVal { get; set; }
    }

    public class TrainInfo
    {
    }

    public class PaySalary
    {
    }

    public class PaySalaryAttach
    {
    }
}

namespace VelraTro.Security.Model.Contract
{
    public class Contract
    {
    }
}

namespace VelraTro.Security.Model.Project
{
    public class Project
    {
    }

    public class WageAccount
    {
    }

    public class OrgDesign
    {
    }

    public class PushProjectOrg
    {
    }
}
