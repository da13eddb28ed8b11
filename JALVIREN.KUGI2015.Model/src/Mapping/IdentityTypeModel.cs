/*
 * Plain holder pairing an identity type id with its description.
 */
using System;

namespace JALVIREN.KUGI2015.Model.Mapping
{
    public class IdentityTypeModel
    {
        public String IdIdentityType { get; set; }
        public String Description { get; set; }
    }
}
