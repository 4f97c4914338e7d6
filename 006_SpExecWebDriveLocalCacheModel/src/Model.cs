/*
 * Defines the entity classes that the Entities context materializes and tracks: a cache row, an
 * upload queue row linked to it, and a row holding earlier cache values. Each scalar setter
 * reports the change to the context before and after writing its field, which is how modifications
 * become visible to SaveChanges. Key setters do this only when the value actually differs.
 * CacheItem and CacheItemToUpload are both keyed by DictationId and joined by the
 * CacheItem_CacheItemToUpload association, reached through single-reference navigation properties
 * on both sides. Static Create methods fill only the non-nullable properties and leave the
 * nullable ones null.
 */
namespace SpExec.WebDrive.LocalCache.Model
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Maps the class to LocalCacheModel.CacheItem in the conceptual model. IsReference=true makes
    /// DataContract serialization keep object identity, so the two-way link to CacheItemToUpload is
    /// written once rather than recursed into.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="LocalCacheModel", Name="CacheItem")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public class CacheItem : EntityObject
    {
        /// <summary>
        /// Create a new CacheItem object.
        /// </summary>
        /// <param name="fileName">Initial value of the FileName property.</param>
        /// <param name="hierarchy">Initial value of the Hierarchy property.</param>
        /// <param name="subscriptionId">Initial value of the SubscriptionId property.</param>
        /// <param name="isDirty">Initial value of the IsDirty property.</param>
        /// <param name="isNewlyArrived">Initial value of the IsNewlyArrived property.</param>
        /// <param name="webDriveFolderId">Initial value of the WebDriveFolderId property.</param>
        /// <param name="isBackgroundProcessed">Initial value of the IsBackgroundProcessed property.</param>
        /// <param name="dictationId">Initial value of the DictationId property.</param>
        public static CacheItem CreateCacheItem(string fileName, string hierarchy, int subscriptionId, bool isDirty, bool isNewlyArrived, global::System.Guid webDriveFolderId, bool isBackgroundProcessed, global::System.Guid dictationId)
        {
            // The new object is detached and untracked until it is passed to AddToCacheItems or
            // attached. Hash, Operation and BeginUploadStarted stay null because the factory only
            // sets required columns.
            CacheItem cacheItem = new CacheItem();
            cacheItem.FileName = fileName;
            cacheItem.Hierarchy = hierarchy;
            cacheItem.SubscriptionId = subscriptionId;
            cacheItem.IsDirty = isDirty;
            cacheItem.IsNewlyArrived = isNewlyArrived;
            cacheItem.WebDriveFolderId = webDriveFolderId;
            cacheItem.IsBackgroundProcessed = isBackgroundProcessed;
            cacheItem.DictationId = dictationId;
            return cacheItem;
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                // The Changing call must come before the write and Changed after it, so the
                // context can capture the original value before it is replaced.
                this.ReportPropertyChanging("FileName");
                // Passing false as isNullable makes SetValidValue reject null, matching
                // IsNullable=false on the column. Assigning null throws instead of storing a value
                // the store would refuse.
                _FileName = StructuralObject.SetValidValue(value, false, "FileName");
                this.ReportPropertyChanged("FileName");
            }
        }
        private string _FileName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Hierarchy
        {
            get
            {
                return _Hierarchy;
            }
            set
            {
                this.ReportPropertyChanging("Hierarchy");
                // The same non-null rule as FileName applies here, so both strings must be set
                // before SaveChanges.
                _Hierarchy = StructuralObject.SetValidValue(value, false, "Hierarchy");
                this.ReportPropertyChanged("Hierarchy");
            }
        }
        private string _Hierarchy;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public byte[] Hash
        {
            get
            {
                // The getter goes through GetValidValue rather than returning the field directly.
                // A null field yields null, since the column is nullable.
                return StructuralObject.GetValidValue(_Hash);
            }
            set
            {
                this.ReportPropertyChanging("Hash");
                // Passing true allows null, so clearing the hash is valid and simply stores no
                // value.
                _Hash = StructuralObject.SetValidValue(value, true, "Hash");
                this.ReportPropertyChanged("Hash");
            }
        }
        private byte[] _Hash;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<byte> Operation
        {
            get
            {
                return _Operation;
            }
            set
            {
                this.ReportPropertyChanging("Operation");
                // A nullable byte holds either null or a value from 0 to 255. No other range is
                // checked in this setter.
                _Operation = StructuralObject.SetValidValue(value, "Operation");
                this.ReportPropertyChanged("Operation");
            }
        }
        private Nullable<byte> _Operation;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int SubscriptionId
        {
            get
            {
                return _SubscriptionId;
            }
            set
            {
                this.ReportPropertyChanging("SubscriptionId");
                // The value is non-nullable, so a new entity carries whatever the factory or
                // caller set, including 0 if nothing was assigned.
                _SubscriptionId = StructuralObject.SetValidValue(value, "SubscriptionId");
                this.ReportPropertyChanged("SubscriptionId");
            }
        }
        private int _SubscriptionId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsDirty
        {
            get
            {
                return _IsDirty;
            }
            set
            {
                this.ReportPropertyChanging("IsDirty");
                // Like the other flags here, this is a plain non-nullable bool, so a new entity
                // defaults to false unless set.
                _IsDirty = StructuralObject.SetValidValue(value, "IsDirty");
                this.ReportPropertyChanged("IsDirty");
            }
        }
        private bool _IsDirty;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsNewlyArrived
        {
            get
            {
                return _IsNewlyArrived;
            }
            set
            {
                this.ReportPropertyChanging("IsNewlyArrived");
                _IsNewlyArrived = StructuralObject.SetValidValue(value, "IsNewlyArrived");
                this.ReportPropertyChanged("IsNewlyArrived");
            }
        }
        private bool _IsNewlyArrived;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid WebDriveFolderId
        {
            get
            {
                return _WebDriveFolderId;
            }
            set
            {
                this.ReportPropertyChanging("WebDriveFolderId");
                // The value is a non-nullable Guid, so it has no null state.
                _WebDriveFolderId = StructuralObject.SetValidValue(value, "WebDriveFolderId");
                this.ReportPropertyChanged("WebDriveFolderId");
            }
        }
        private global::System.Guid _WebDriveFolderId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsBackgroundProcessed
        {
            get
            {
                return _IsBackgroundProcessed;
            }
            set
            {
                this.ReportPropertyChanging("IsBackgroundProcessed");
                _IsBackgroundProcessed = StructuralObject.SetValidValue(value, "IsBackgroundProcessed");
                this.ReportPropertyChanged("IsBackgroundProcessed");
            }
        }
        private bool _IsBackgroundProcessed;
    
        /// <summary>
        /// EntityKeyProperty=true makes DictationId the identity the context uses to track this
        /// entity, and the key shared with CacheItemToUpload and OldCacheItemBeforeUpdate rows.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DictationId
        {
            get
            {
                return _DictationId;
            }
            set
            {
                // Assigning the current key again is a no-op. Only a real change to the key goes
                // through change reporting.
                if (_DictationId != value)
                {
                    this.ReportPropertyChanging("DictationId");
                    _DictationId = StructuralObject.SetValidValue(value, "DictationId");
                    this.ReportPropertyChanged("DictationId");
                }
            }
        }
        private global::System.Guid _DictationId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> BeginUploadStarted
        {
            get
            {
                return _BeginUploadStarted;
            }
            set
            {
                this.ReportPropertyChanging("BeginUploadStarted");
                // The value stays null unless set after creation, since the factory does not take
                // it.
                _BeginUploadStarted = StructuralObject.SetValidValue(value, "BeginUploadStarted");
                this.ReportPropertyChanged("BeginUploadStarted");
            }
        }
        private Nullable<global::System.DateTime> _BeginUploadStarted;

        /// <summary>
        /// XmlSerializer and SOAP serialization skip this navigation property, while
        /// DataMemberAttribute keeps it in DataContract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("LocalCacheModel", "CacheItem_CacheItemToUpload", "CacheItemToUpload")]
        public CacheItemToUpload CacheItemToUpload
        {
            get
            {
                // Looks up the reference by association name and target role. It returns null when
                // no related upload row is linked. With the context's lazy loading on, reading
                // Value on an attached entity can load the related row first.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CacheItemToUpload>("LocalCacheModel.CacheItem_CacheItemToUpload", "CacheItemToUpload").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CacheItemToUpload>("LocalCacheModel.CacheItem_CacheItemToUpload", "CacheItemToUpload").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<CacheItemToUpload> CacheItemToUploadReference
        {
            get
            {
                // Exposes the EntityReference itself so callers can call Load, check IsLoaded, or
                // work with the relationship without going through Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CacheItemToUpload>("LocalCacheModel.CacheItem_CacheItemToUpload", "CacheItemToUpload");
            }
            set
            {
                // A null assignment is ignored, leaving the existing reference in place. A
                // non-null one is handed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CacheItemToUpload>("LocalCacheModel.CacheItem_CacheItemToUpload", "CacheItemToUpload", value);
                }
            }
        }
    }
    
    /// <summary>
    /// Maps to LocalCacheModel.CacheItemToUpload. This is the other end of
    /// CacheItem_CacheItemToUpload, keyed by DictationId like the CacheItem it points to.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="LocalCacheModel", Name="CacheItemToUpload")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public class CacheItemToUpload : EntityObject
    {
        /// <summary>
        /// Create a new CacheItemToUpload object.
        /// </summary>
        /// <param name="dictationId">Initial value of the DictationId property.</param>
        /// <param name="accountName">Initial value of the AccountName property.</param>
        /// <param name="queuedTime">Initial value of the QueuedTime property.</param>
        /// <param name="priority">Initial value of the Priority property.</param>
        public static CacheItemToUpload CreateCacheItemToUpload(global::System.Guid dictationId, string accountName, global::System.DateTime queuedTime, byte priority)
        {
            // The factory fills the four required columns. ExtraInfo01 stays null, and the
            // CacheItem link must be set separately.
            CacheItemToUpload cacheItemToUpload = new CacheItemToUpload();
            cacheItemToUpload.DictationId = dictationId;
            cacheItemToUpload.AccountName = accountName;
            cacheItemToUpload.QueuedTime = queuedTime;
            cacheItemToUpload.Priority = priority;
            return cacheItemToUpload;
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DictationId
        {
            get
            {
                return _DictationId;
            }
            set
            {
                // As on CacheItem, the key is only reported as changed when the new value differs
                // from the current one.
                if (_DictationId != value)
                {
                    this.ReportPropertyChanging("DictationId");
                    _DictationId = StructuralObject.SetValidValue(value, "DictationId");
                    this.ReportPropertyChanged("DictationId");
                }
            }
        }
        private global::System.Guid _DictationId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string AccountName
        {
            get
            {
                return _AccountName;
            }
            set
            {
                this.ReportPropertyChanging("AccountName");
                // Null is rejected because the column is marked IsNullable=false.
                _AccountName = StructuralObject.SetValidValue(value, false, "AccountName");
                this.ReportPropertyChanged("AccountName");
            }
        }
        private string _AccountName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime QueuedTime
        {
            get
            {
                return _QueuedTime;
            }
            set
            {
                this.ReportPropertyChanging("QueuedTime");
                // The value is a non-nullable DateTime, so every queued row must have a value set,
                // through the factory or directly.
                _QueuedTime = StructuralObject.SetValidValue(value, "QueuedTime");
                this.ReportPropertyChanged("QueuedTime");
            }
        }
        private global::System.DateTime _QueuedTime;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public byte Priority
        {
            get
            {
                return _Priority;
            }
            set
            {
                this.ReportPropertyChanging("Priority");
                // Priority is a byte, so it holds 0 to 255. This setter performs no further range
                // check.
                _Priority = StructuralObject.SetValidValue(value, "Priority");
                this.ReportPropertyChanged("Priority");
            }
        }
        private byte _Priority;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ExtraInfo01
        {
            get
            {
                return _ExtraInfo01;
            }
            set
            {
                this.ReportPropertyChanging("ExtraInfo01");
                // Passing true permits null, matching the nullable column.
                _ExtraInfo01 = StructuralObject.SetValidValue(value, true, "ExtraInfo01");
                this.ReportPropertyChanged("ExtraInfo01");
            }
        }
        private string _ExtraInfo01;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("LocalCacheModel", "CacheItem_CacheItemToUpload", "CacheItem")]
        public CacheItem CacheItem
        {
            get
            {
                // Reads the "CacheItem" role of the same association that
                // CacheItem.CacheItemToUpload uses. Setting either side therefore changes one
                // shared relationship, and assigning null through this setter removes the link.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CacheItem>("LocalCacheModel.CacheItem_CacheItemToUpload", "CacheItem").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CacheItem>("LocalCacheModel.CacheItem_CacheItemToUpload", "CacheItem").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<CacheItem> CacheItemReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CacheItem>("LocalCacheModel.CacheItem_CacheItemToUpload", "CacheItem");
            }
            set
            {
                // The null handling matches CacheItem.CacheItemToUploadReference: a null is
                // ignored and a non-null reference is initialized.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CacheItem>("LocalCacheModel.CacheItem_CacheItemToUpload", "CacheItem", value);
                }
            }
        }
    }
    
    /// <summary>
    /// Maps to LocalCacheModel.OldCacheItemBeforeUpdate. It has no navigation properties. Its
    /// columns are a subset of CacheItem's: the key, FileName, Hierarchy, WebDriveFolderId,
    /// SubscriptionId and Hash, without the flags, Operation or BeginUploadStarted.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="LocalCacheModel", Name="OldCacheItemBeforeUpdate")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public class OldCacheItemBeforeUpdate : EntityObject
    {
        /// <summary>
        /// Create a new OldCacheItemBeforeUpdate object.
        /// </summary>
        /// <param name="dictationId">Initial value of the DictationId property.</param>
        /// <param name="fileName">Initial value of the FileName property.</param>
        /// <param name="hierarchy">Initial value of the Hierarchy property.</param>
        /// <param name="webDriveFolderId">Initial value of the WebDriveFolderId property.</param>
        /// <param name="subscriptionId">Initial value of the SubscriptionId property.</param>
        public static OldCacheItemBeforeUpdate CreateOldCacheItemBeforeUpdate(global::System.Guid dictationId, string fileName, string hierarchy, global::System.Guid webDriveFolderId, int subscriptionId)
        {
            // Hash is the only column the factory leaves null. The result is detached until passed
            // to AddToOldCacheItemBeforeUpdates.
            OldCacheItemBeforeUpdate oldCacheItemBeforeUpdate = new OldCacheItemBeforeUpdate();
            oldCacheItemBeforeUpdate.DictationId = dictationId;
            oldCacheItemBeforeUpdate.FileName = fileName;
            oldCacheItemBeforeUpdate.Hierarchy = hierarchy;
            oldCacheItemBeforeUpdate.WebDriveFolderId = webDriveFolderId;
            oldCacheItemBeforeUpdate.SubscriptionId = subscriptionId;
            return oldCacheItemBeforeUpdate;
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid DictationId
        {
            get
            {
                return _DictationId;
            }
            set
            {
                // An equal key is skipped, the same guard used on the other two entities.
                if (_DictationId != value)
                {
                    this.ReportPropertyChanging("DictationId");
                    _DictationId = StructuralObject.SetValidValue(value, "DictationId");
                    this.ReportPropertyChanged("DictationId");
                }
            }
        }
        private global::System.Guid _DictationId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                this.ReportPropertyChanging("FileName");
                // This setter keeps the same non-null rule as CacheItem.FileName.
                _FileName = StructuralObject.SetValidValue(value, false, "FileName");
                this.ReportPropertyChanged("FileName");
            }
        }
        private string _FileName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Hierarchy
        {
            get
            {
                return _Hierarchy;
            }
            set
            {
                this.ReportPropertyChanging("Hierarchy");
                // Null is rejected here as well.
                _Hierarchy = StructuralObject.SetValidValue(value, false, "Hierarchy");
                this.ReportPropertyChanged("Hierarchy");
            }
        }
        private string _Hierarchy;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid WebDriveFolderId
        {
            get
            {
                return _WebDriveFolderId;
            }
            set
            {
                this.ReportPropertyChanging("WebDriveFolderId");
                _WebDriveFolderId = StructuralObject.SetValidValue(value, "WebDriveFolderId");
                this.ReportPropertyChanged("WebDriveFolderId");
            }
        }
        private global::System.Guid _WebDriveFolderId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int SubscriptionId
        {
            get
            {
                return _SubscriptionId;
            }
            set
            {
                this.ReportPropertyChanging("SubscriptionId");
                // This setter keeps the same plain int rule as CacheItem.SubscriptionId.
                _SubscriptionId = StructuralObject.SetValidValue(value, "SubscriptionId");
                this.ReportPropertyChanged("SubscriptionId");
            }
        }
        private int _SubscriptionId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public byte[] Hash
        {
            get
            {
                // This getter reads through GetValidValue, the same way CacheItem.Hash does.
                return StructuralObject.GetValidValue(_Hash);
            }
            set
            {
                this.ReportPropertyChanging("Hash");
                // Null is accepted because the column is marked IsNullable=true.
                _Hash = StructuralObject.SetValidValue(value, true, "Hash");
                this.ReportPropertyChanged("Hash");
            }
        }
        private byte[] _Hash;
    }
}
