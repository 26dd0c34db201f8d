/*
 * Groups the product, computer, licence and issues details that a BaseRequest carries in its
 * Context property; each of the four parts is set on its own.
 */
namespace TORLATIX.Net.ValvariaLicensing.API.Models
{
    public class RequestContext
    {
        private RequestProduct product;
        private RequestComputer computer;
        private RequestLicense license;
        private Issues issues;

        public RequestProduct Product
        {
            get => this.product;
            set => this.product = value;
        }

        public RequestComputer Computer
        {
            get => this.computer;
            set => this.computer = value;
        }

        /// <summary>
        /// Typed as RequestLicense, not the License model that LicenseManager2 loads and checks.
        /// </summary>
        public RequestLicense License
        {
            get => this.license;
            set => this.license = value;
        }

        public Issues Issues
        {
            get => this.issues;
            set => this.issues = value;
        }
    }
}
