using System;
using System.Linq;

namespace ValvaRia.API.Shared
{
	//Decorates a method with some properties to support calling methods from the command line
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class CmdLineMethodArgumentAttribute : Attribute
	{

		public CmdLineMethodArgumentAttribute(String name, String description, String sample, params String[] switches)
		{
			this.Name = name;
			this.Description = description;
			this.Sample = sample;
			this.Switches = switches;
		}

		public String Name { get; }
		public String Description { get; }
		public String Sample { get; }
		public String[] Switches { get; }
	}

	//Decorates a method with some properties to support calling methods from the command line
	[AttributeUsage(AttributeTargets.Method)]
	public class CmdLineMethodAttribute : Attribute
	{
		public CmdLineMethodAttribute(String name, String description)
		{
			this.Name = name;
			this.Description = description;
		}

		public String Name { get; }
		public String[] Switches { get; set; }
		public String Description { get; }
	}

	//Decorates a method with some properties to support calling methods from the command line
	[AttributeUsage(AttributeTargets.Method)]
	public class CmdLineMethodResultAttribute : Attribute
	{

		public CmdLineMethodResultAttribute(String description)
		{
			this.Description = description;
		}

		public String Description { get; }
	}
}
