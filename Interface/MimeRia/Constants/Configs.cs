using MimeRia.Infrastructure.bribeLioSharedServices.SFT;

namespace MimeRia.Infrastructure.Interface.Constants
{
    /// <summary>The program's setting definitions.</summary>
    public static class Configs
    {
        /// <summary>LabelPriority, then one setting for each kind of check that the config validator makes.</summary>
        public static readonly SFTPrototypes ISFT = new SFTPrototypes
        {
            new SFTPrototype("LabelPriority", "CART,PLOT", "Root|Label|Priority"),
            new SFTPrototype("LabelFontSize", "10", "Root|Label|FontSize"),
            new SFTPrototype("ReferenceCorner", "0", "Root|Cut|ReferenceCorner"),
            new SFTPrototype("CollisionAction", "MOVE", "Root|Label|Collision"),
            new SFTPrototype("UserCollisionAction", "MOVE,TRUNCATE", "Root|Label|UserCollision"),
            new SFTPrototype("MinimumLength", "1-00-00", "Root|Cut|MinimumLength"),
            new SFTPrototype("AlpineLength", "12.5", "Root|Cut|AlpineLength"),
            new SFTPrototype("InventorySource", "INVENTORY", "Root|Stock|Source"),
            new SFTPrototype("CutProcess", "CUT", "Root|Process|Cut"),
            new SFTPrototype("ShipProcess", "SHIP", "Root|Process|Ship"),
            new SFTPrototype("CutShipSource", "INVENTORY", "Root|Process|CutShipSource"),
            new SFTPrototype("LabelMarkPlacement", "CENTER", "Root|Label|MarkPlacement"),
            new SFTPrototype("JobTypes", "FLOOR PANEL", "Root|Job|Types"),
            new SFTPrototype("Locations", "RAW,INFEED", "Root|Job|Locations"),
            new SFTPrototype("ProductionRunName", "RUN", "Root|Job|ProductionRunName"),
            new SFTPrototype("DefaultLabelMarkAlignment", "LEFT", "Root|Label|MarkAlignment")
        };
    }
}
