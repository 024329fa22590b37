/*
 * Declares the AutoMapper maps that turn the security model types into the GZ upstream request
 * types. Each CreateMap pairs a source type with its Request counterpart and relies on
 * AutoMapper's by-name member matching, except the employee map, which redirects three members.
 * ServiceCollectionExtensions registers this profile, so the maps are available wherever that
 * service setup is used.
 */
using AutoMapper;
using VelraTro.AutoMapper;
using VelraTro.Security.Model;
using VelraTro.Security.Model.Attendances;
using VelraTro.Security.Model.Contract;
using VelraTro.Security.Model.Project;
using VelraTro.Security.Upstream.GZ;
using System.Reflection;
using Model = VelraTro.Security.Model;
using Request = VelraTro.Security.Upstream.GZ.Request;

namespace Microsoft.Extensions.DependencyInjection
{
    internal class AutoMapperConfigure : AutoMapperConfiguration
    {
        private static Assembly _thisAssembly;

        /// <summary>
        /// Resolves the assembly holding the GZ ThisAssembly type on the first read and returns the
        /// cached value afterwards.
        /// </summary>
        private static Assembly ThisAssembly
        {
            get
            {
                if (_thisAssembly == null)
                {
                    _thisAssembly = typeof(VelraTro.Security.Upstream.GZ.ThisAssembly).Assembly;
                }
                return _thisAssembly;
            }
        }

        public override void Configure()
        {
            // Members with matching names are copied by AutoMapper convention; other members of
            // the destination are left at their defaults.
            CreateMap<Contract, Request.ContractInfo>();

            CreateMap<ProjectPersonInfo, Request.ProjectPersonInfo>();

            // Gender, Education and Nation are filled from the source's GenderVal, EducationVal
            // and NationVal members, and all other members are matched by name.
            CreateMap<PushEmployees, Request.Employee>()
                .ForMember(d => d.Gender, opt => opt.MapFrom(s => s.GenderVal))
                .ForMember(d => d.Education, opt => opt.MapFrom(s => s.EducationVal))
                .ForMember(d => d.Nation, opt => opt.MapFrom(s => s.NationVal))
                ;

            CreateMap<AttendanceInfo, Request.AttendanceInfo>();

            CreateMap<Model.Project.Project, Request.Project>();

            CreateMap<WageAccount, Request.WageAccount>();
            CreateMap<OrgDesign, Request.OrgDesign>();
            CreateMap<TrainInfo, Request.TrainInfo>();
            CreateMap<PaySalary, Request.PaySalary>();
            CreateMap<PaySalaryAttach, Request.PaySalaryAttach>();
            CreateMap<PushProjectOrg, Request.ProjectOrg>();
        }
    }
}
