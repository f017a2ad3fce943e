using System;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{    
    /// <summary>
    /// Plain data holder for a product image, serialized entirely as XML attributes. Nothing here
    /// validates or fills it, so IDs stay 0 and locations stay null until set.
    /// </summary>
    [Serializable()]
    public class ProductImage
    {
           
            /// <summary>
            /// Gets / sets the product identifier to which this image belongs.
            /// </summary>
            [XmlAttribute]
            public long ProductID
            {
                get;
                set;
            }

            /// <summary>
            /// Gets / sets the unique image identifier.
            /// </summary>
            [XmlAttribute]
            public long ImageID
            {
                get;
                set;
            }
            
            /// <summary>
            /// Gets / sets the ID of the language associated with this image.
            /// </summary>
            [XmlAttribute]
            public int ISpecLanguageID
            {
                get;
                set;
            }

            /// <summary>
            /// Gets / sets the relative URL of the image.
            /// </summary>
            [XmlAttribute]
            public string ImageLocation
            {
                get;
                set;
            }

            /// <summary>
            /// Gets / sets the relative URL of the image's thumbnail.
            /// </summary>
            [XmlAttribute]
            public string ThumbnailLocation
            {
                get;
                set;
            }
        }

       
    }
