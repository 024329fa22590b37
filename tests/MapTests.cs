/*
 * Resolves the IMapper that the plug-in registers and checks that a PushEmployees object's gender,
 * education and nation values are copied unchanged onto an Employee.
 */
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using VelraTro.Security.Model.Attendances;
using VelraTro.Security.Upstream.GZ.Request;
using Xunit;

namespace VelraTro.Security.Upstream.GZ.Tests
{
    public class MapTests : PlatformTest
    {
        [Fact]
        public void RegisteredMapperMapsEmployeeValuesByTheirSourceNames()
        {
            // Each Val-suffixed source property feeds the Employee property with the same stem.
            Employee employee = Services.GetRequiredService<IMapper>().Map<Employee>(new PushEmployees { GenderVal = "女", EducationVal = "大学本科", NationVal = "苗族" });

            Assert.Equal("女", employee.Gender);
            Assert.Equal("大学本科", employee.Education);
            Assert.Equal("苗族", employee.Nation);
        }
    }
}
