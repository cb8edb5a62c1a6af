/*
 * Builds and shares the XmlSerializer instances that turn filter selections and template filters
 * into XML and back. A filter list is wrapped in SerializationWrapper, which clears each filter's
 * source link and copies the list into an array. The wrapper is then written with the Serializer
 * property, and reading it back gives a wrapper whose GetFilters returns a fresh list. The extra
 * type lists tell XmlSerializer which derived filter, value, source and sort types may appear
 * where their base types are declared.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cydemex.TalroZa.Utdata.Common {
	public class CommonSerializers {

		/// <summary>
		/// Lock object for the lazy creation in Serializer; it is public, so any other code that
		/// locks on it waits on the same monitor.
		/// </summary>
		public static object serializerSynchObject = new object();
		/// <summary>
		/// Stays null until the first read of Serializer, and is assigned only inside the lock.
		/// </summary>
		private static System.Xml.Serialization.XmlSerializer _serializer;

		/// <summary>
		/// Root object handed to Serializer; XmlSerializer writes its public FilterArray field, so
		/// the filter list has to be moved into that array before serialization.
		/// </summary>
		public class SerializationWrapper {
			//Dessa måste vara med //Do not touch
			public FilterBase[] FilterArray;

			/// <summary>
			/// XmlSerializer needs a public parameterless constructor to create the wrapper when
			/// reading; FilterArray stays null here until the deserializer fills it.
			/// </summary>
			public SerializationWrapper() {
				//constructor måste finnas med //Do not touch
			}


			/// <summary>
			/// Changes the filters in the passed list themselves, not copies, so after wrapping
			/// they no longer refer to their source; a null list throws at the foreach.
			/// </summary>
			public SerializationWrapper(List<FilterBase> filterSelection) {
				foreach (FilterBase fb in filterSelection) {
					fb.FilterSource = null; //Nollställer reference till templatefilter p.g.a att se referens till templatefilter som nu inte serialiseras

					foreach (ValueBase vb in fb.DefaultValues.ValuesList) {
					}
				}
				// Taken after the loop, so the array holds the already-cleared filters in the
				// list's order.
				FilterArray = filterSelection.ToArray();
			}
			/// <summary>
			/// Returns a new list on each call, so callers can add or remove items without touching
			/// FilterArray; if FilterArray is null, as after the parameterless constructor, the
			/// List constructor throws ArgumentNullException.
			/// </summary>
			public List<FilterBase> GetFilters() {
				return new List<FilterBase>(FilterArray);
			}

		}

		public static XmlSerializer Serializer {
			get {
				lock (CommonSerializers.serializerSynchObject) {
					// Checked inside the lock so that two threads reading at once cannot both
					// build a serializer; the XmlSerializer(Type, Type[]) overload is not cached
					// by the framework, so keeping one instance avoids generating serialization
					// code on every read.
					if (_serializer == null) {
						// The extra types let XmlSerializer accept derived filters, values,
						// sources and sort items wherever a base-typed member or a FilterArray
						// element holds them; a subclass missing from this list makes
						// serialization throw InvalidOperationException.
						_serializer = new XmlSerializer(typeof(SerializationWrapper), new Type[] {
                            typeof(FilterBase[]),
                            typeof(FilterBase),
                            typeof(FilterLabel),
                            typeof(FilterCheckBox),
                            typeof(FilterCheckBoxList),
                            typeof(FilterTextBoxIntervall),
                            typeof(FilterComboBox),
                            typeof(FilterComboBoxIntervall),
                            typeof(FilterDatePickerIntervall),
                            typeof(FilterDatePicker),
                            typeof(FilterTextBox),
                            typeof(FilterSortableMultiSelectionList),
                            typeof(ValueCollection),
                            typeof(ValueBase),  
                            typeof(ValueFast),
                            typeof(ValueSystem),
                            typeof(ValueFilter),
                            typeof(ValueData),
                            typeof(ValueFunction),    
                            typeof(FilterReturnValue),
                            typeof(FilterListItem),
                            typeof(udFilterSourceBase),
                            typeof(udFilterSourceUser),
                            typeof(udFilterSourceData),
                            typeof(udFilterSource),
                            typeof(udSort),
                            typeof(udSortItem)
                        });
					}
				}
				return _serializer;
			}
		}


		static Type[] filterTypes = new Type[] {    typeof(FilterBase) ,
                                                typeof(FilterCheckBox),
                                                typeof(FilterCheckBoxList),
                                                typeof(FilterComboBox),
                                                typeof(FilterComboBoxIntervall),
                                                typeof(FilterSortableMultiSelectionList)};



		/// <summary>
		/// Serializer for TemplateFilter, built once when the class is first used. Its type list
		/// differs from Serializer: it adds ExpressionValidator.
		/// </summary>
		public static System.Xml.Serialization.XmlSerializer serializerUser = new System.Xml.Serialization.XmlSerializer(typeof(TemplateFilter), new Type[] {
                typeof(FilterBase),
                typeof(FilterLabel),
                typeof(FilterCheckBox),
                typeof(FilterCheckBoxList),
                typeof(FilterTextBoxIntervall),
                typeof(FilterComboBox),
                typeof(FilterComboBoxIntervall),
                typeof(FilterDatePickerIntervall),
                typeof(FilterDatePicker),
                typeof(FilterTextBox),
                typeof(FilterSortableMultiSelectionList),
                typeof(ValueCollection),
                typeof(ValueBase),  
                typeof(ValueFast),
                typeof(ValueSystem),
                typeof(ValueFilter),
                typeof(ValueData),
                typeof(ValueFunction),    
                typeof(FilterReturnValue),
                typeof(FilterListItem),
                typeof(udFilterSourceBase),
                typeof(udFilterSourceUser),
                typeof(udFilterSourceData),
                typeof(udFilterSource),
                typeof(udSort),
                typeof(udSortItem),
                typeof(ExpressionValidator)
            });
		public static object _serializerUserLock = new object();
	}
}
